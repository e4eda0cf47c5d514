namespace Welririx.Resources.Escrow {
	using System;
	using Welririx.UI.Web.Controls;
	using Welririx.Core;
	using Welririx.Core.Business;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	   using Welririx.UI.Web.Controls.Filter;
	using Welririx.UI.Web.Controls.FilterUI;
	using Welririx.UI.Web.Controls.Validators;

	/// <summary>
	/// Summary description for EscrowAccountBrowserPage.
	/// </summary>
	public class EscrowAccountBrowserPage : System.Web.UI.UserControl {
		/// <summary>
		/// User control loaded through EscrowAccountBrowserApplet.PageUrl. Its field names must
		/// match the control IDs in the markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.TextTemplate TextTemplate5;
		/// <summary>
		/// The DropDownBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.DropDownBox ddbStatus;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAccountBalance;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMaxBalance;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebEscrowAccount;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAccountType;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMinimumBalance;
		private void Page_Load(object sender, System.EventArgs e) {
			
		}
		
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached first.
		/// </summary>
		protected override void OnInit(System.EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}		
	}
}
