<%@ Page Language="C#" AutoEventWireup="false" Inherits="Mtb.Default" %>
<%@ Register TagPrefix="uc" TagName="MaskTextBox" Src="../Controls/MaskTextBox.ascx" %>
<html>
<body>
  <form id="form1" runat="server">
    <uc:MaskTextBox id="maskTextBox" runat="server" InputMask="AA-NN/NNNN" />
    <uc:MaskTextBox id="maskTextBox1" runat="server" />
    <asp:Button id="btnSubmit" runat="server" Text="Submit" />
  </form>
</body>
</html>
