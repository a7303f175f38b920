/*
 * A user control that restricts a text box to a mask of N (digit) and A (word character) slots
 * mixed with literal separator characters. Initialize with a template records the mask, encodes
 * each separator and its position into a hidden field, and builds the validator's regular
 * expression. The parameterless Initialize, run from Page_Load on first load, sets the box's
 * maximum length and tooltip and attaches the client script handlers. A page's own Load handler
 * runs before this control's, so a template it passes there is already in place when Page_Load
 * finalizes the box.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Controls {
  public class MaskTextBox : System.Web.UI.UserControl {

    protected System.Web.UI.WebControls.TextBox txInput;
    protected System.Web.UI.WebControls.RegularExpressionValidator vrxTxInput;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdSep;

   /// <summary>
   /// Ends each "char!position" entry in the hidden field's value.
   /// </summary>
   public const string SEPARATOR = "|";
    public const string NUMERIC = "N";
    public const string ALPHANUMERIC = "A";
    private string mask = string.Empty;

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    public string Value {
      get {
        return txInput.Text;
      }
    }

    public string Separators {
      get {
        return this.hdSep.Value;
      }
    }

    public string ValidationRegEx {
      get {
        return vrxTxInput.ValidationExpression;
      }
    }

    public string InputMask {
      get {
        return mask;
      }
      // Setting the mask re-parses it at once, with template-based validation enabled.
      set { mask = value; Initialize(mask); }
    }

    public string CssClassTextBox {
      get { return txInput.CssClass; }
      set { txInput.CssClass = value; }
    }

    public string CssClassValidator {
      get { return vrxTxInput.CssClass; }
      set { vrxTxInput.CssClass = value; }
    }

    //
    // General Initialization of the Mask(from inputMask itself).
    //
    public void Initialize() {
      // Separators count toward the length, so "NNNN-NNNN" allows 9 characters.
      this.txInput.MaxLength = mask.Length;

      if (txInput.MaxLength > 0) {

        // add formatted tooltip
        string full = string.Empty;
        if (mask.IndexOf(NUMERIC) > -1) {
          full = "N = Numeric";
        }
        if (mask.IndexOf(ALPHANUMERIC) > -1) {
          full += " A = Alphanumeric";
        }

        if (full.Length > 0) {
          // For "NNNN-NNNN-NNNN-NNNN" this gives "Input mask: 'NNNN-NNNN-NNNN-NNNN' (N = Numeric),
          // allowed length: 19".
          txInput.ToolTip = string.Format("Input mask: '{0}' ({1}), allowed length: {2}",
            mask, full.Trim(), txInput.MaxLength);
        }
        else
          txInput.ToolTip = "Error: Define the define input mask with N and A...";
      }
      else {
        txInput.ToolTip = string.Format("Error: allowed length is {0}", txInput.MaxLength);
      }

      // A templated Initialize always leaves at least "|[]" here, so the handlers are attached
      // whenever a template was given.
      if (hdSep.Value.Length > 0) {

        // Every focus reassigns the global mtb to this box and its hidden field, so the keyup,
        // blur and click handlers act on the box that was focused last.
        string js_code = string.Format("mtb = new MaskTextBox(document, \"{0}\", \"{1}\");",
          txInput.ClientID, hdSep.ClientID);

        // wire up text box events.
        txInput.Attributes.Add("onfocus", js_code);
        txInput.Attributes.Add("onkeyup", "mtb.onKeyUp(this);");
        txInput.Attributes.Add("onblur", "mtb.onBlur(this, event);");
        txInput.Attributes.Add("onclick", "return mtb.setCaretPos(this);");

        // The validator reports the same mask description the tooltip shows.
        if (vrxTxInput.Enabled)
          vrxTxInput.ErrorMessage = txInput.ToolTip;
      }
    }

    public void Initialize(string inputTemplate) {
      Initialize(inputTemplate, true);
    }

    public void Initialize(string inputTemplate,
      string selfFormatValidationRegExOverride) {
      if (selfFormatValidationRegExOverride == null ||
        selfFormatValidationRegExOverride.Length == 0)
        Initialize(inputTemplate);
      else
        Initialize(inputTemplate, true, selfFormatValidationRegExOverride);
    }

    public void Initialize(string inputTemplate,
      bool selfFormatValidationEnabled) {
      Initialize(inputTemplate, selfFormatValidationEnabled, string.Empty);
    }

    /// <summary>
    /// Initialize a mask based on its values and the separators found in the input template.
    /// </summary>
    public void Initialize(string inputTemplate,
      bool selfFormatValidationEnabled,
      string selfFormatValidationRegExOverride) {
      mask = inputTemplate;
      hdSep.Value = string.Empty;

      vrxTxInput.Enabled = selfFormatValidationEnabled;

      // Find the separators
      int i = -1;
      string separatorPositions = string.Empty;
      // The template-derived expression is used only when validation is on and no override is
      // given.
      bool templateRegExEnabled =
        selfFormatValidationEnabled && selfFormatValidationRegExOverride.Length == 0;

      // to the next characters after 'N'(NUMERIC) and 'A' (ALPHANUMERIC)from input template
      string separators_all = inputTemplate.Replace(NUMERIC, string.Empty).Replace(ALPHANUMERIC, string.Empty);
      // Each separator is taken in template order, so duplicates resolve to successive positions.
      foreach (char separator in separators_all) {

        // Searching from just after the previous hit keeps positions increasing; for
        // "NNNN-NNNN-NNNN-NNNN" the three dashes give 4, 9 and 14.
        i = inputTemplate.IndexOf(separator, i + 1);

        separatorPositions += string.Format("{0}!{1}{2}",
          separator, i, SEPARATOR);
      }

      // init separators
      hdSep.Value = separatorPositions + "|[" + separators_all + "]";

      if (templateRegExEnabled) {

        //
        // Create the generic regular expression for client validation.
        //
        // Separators are escaped, so a dot or a bracket in the template matches only itself.
        string regExp = System.Text.RegularExpressions.Regex.Escape(inputTemplate).Replace(
          NUMERIC, "\\d").Replace(ALPHANUMERIC, "\\w");

        // Anchoring makes the whole input match the mask, for example
        // ^\d\d\d\d-\d\d\d\d-\d\d\d\d-\d\d\d\d$.
        vrxTxInput.ValidationExpression = "^" + regExp + "$";
      }
      else if (selfFormatValidationEnabled &&
        selfFormatValidationRegExOverride.Length > 0) {
        // An override is used exactly as given, without anchors being added.
        vrxTxInput.ValidationExpression = selfFormatValidationRegExOverride;
      }
    }

    private void RegisterJs() {
      // One include serves every box on the page.
      Page.ClientScript.RegisterClientScriptInclude(typeof(MaskTextBox), "MaskTextBox",
        ResolveUrl("MaskTextBox.js"));
    }

    private void Page_Load(object sender, EventArgs e) {
      // The handlers stay in view state across a postback, so the script must be there too.
      RegisterJs();
      if (!IsPostBack)
        Initialize();
    }
  }
}
