/*
 * Code-behind for the page shown after a new account is saved.
 * CreateEscrowAccountApplet.OnSaveAccount switches to it on success, and that applet's InitialLoad
 * skips adding the contact child applet while this page is current. The class only declares
 * controls, and Page_Load is empty.
 */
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

	public class EscrowAccountComplete : Welririx.UI.Web.Controls.Page {
		/// <summary>
		/// The GroupBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		/// <summary>
		/// The TextTemplate.
		/// </summary>
		protected Welririx.UI.Web.Controls.TextTemplate ttAccount;
		protected Welririx.UI.Web.Controls.TextTemplate ttCreateSameInfo;
		protected Welririx.UI.Web.Controls.TextTemplate ttCreateNew;
		protected Welririx.UI.Web.Controls.TextTemplate ttDeposit;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		private void Page_Load(object sender, System.EventArgs e) {}
		
		protected override void OnInit(System.EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
