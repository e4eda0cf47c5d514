namespace Welririx.Resources.Escrow {
	using System;
	using Welririx.Core.Modules.FieldSecurity;
	using Welririx.Core.SystemConfiguration;
	using Welririx.Core;
	using Welririx.Core.AccessControl;
	using Welririx.Core.Business;
	using Welririx.Core.DataFilter;
	using Welririx.Core.Field;
	using Welririx.Core.Localization;
	using Welririx.Core.Rules;
	using Welririx.Core.SiteDataView;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Controls.Filter;
	using Welririx.UI.Web.Controls.FilterUI;
	using Welririx.UI.Web.Controls.Validators;
	using Welririx.UI.Web.Configuration;

	/// <summary>
	/// Modal page opened by ChangeEscrowAccountInformationApplet. Field names must match the
	/// control IDs in the markup. The applet finds ddbStatus by name, hosts the contact applet in
	/// uccContact and attaches validation messages to ebMaxBalance, so renaming any of these breaks
	/// it.
	/// </summary>
	public class ChangeEscrowAccountInformation : Welririx.UI.Web.Controls.Page {
		/// <summary>
		/// The NavigationBar.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbEscrowAccount;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebEscrowAccount;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAccountType;
		/// <summary>
		/// The UserControlContainer.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer uccContact;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		/// <summary>
		/// The DropDownBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.DropDownBox ddbStatus;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMaxBalance;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMinimumBalance;
		/// <summary>
		/// The GroupBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbComments;
		/// <summary>
		/// The HTMLComments.
		/// </summary>
		protected Welririx.UI.Web.Controls.HTMLComments htmlComments;
		/// <summary>
		/// The GroupBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbDescription;
		/// <summary>
		/// The GroupBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbEscrowAccount;
	
		private void Page_Load(object sender, System.EventArgs e) {
		}
		
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached before the
		/// base page initializes.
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
