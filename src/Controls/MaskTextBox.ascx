<%@ Control Language="C#" AutoEventWireup="false" Inherits="Controls.MaskTextBox" %>
<asp:TextBox id="txInput" runat="server" />
<input type="hidden" id="hdSep" runat="server" />
<asp:RegularExpressionValidator id="vrxTxInput" runat="server" ControlToValidate="txInput" Display="Dynamic" />
