/*
 * A page with two mask text boxes, one of which receives a 16-digit template in four
 * dash-separated groups on first load.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Mtb {
  public class Default : System.Web.UI.Page {

    protected System.Web.UI.WebControls.Button btnSubmit;
    protected Controls.MaskTextBox maskTextBox;
    protected Controls.MaskTextBox maskTextBox1;

    private void Page_Load(object sender, System.EventArgs e) {
      // This runs before the control's own Load, which then sets length, tooltip and script
      // handlers from this template.
      if (!IsPostBack)
        maskTextBox1.Initialize("NNNN-NNNN-NNNN-NNNN");
    }

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {   
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
  }
}
