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
	/// Modal page for EscrowAccountAdjustmentApplet. Field names must match the control IDs in the
	/// markup for the controls to bind.
	/// </summary>
	public class EscrowAccountAdjustment : Welririx.UI.Web.Controls.Page {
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
		protected Welririx.UI.Web.Controls.EditBox ebBalance;
		/// <summary>
		/// The DropDownBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.DropDownBox DropDownBox1;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebAdjustment;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebReason;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebComments;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMinBalance;
		/// <summary>
		/// The EditBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMaxBalance;
		/// <summary>
		/// The GroupBox.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbEscrowAccount;
	
		private void Page_Load(object sender, System.EventArgs e) {
		}
		
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the page ID and the Load handler are set
		/// before the base page initializes.
		/// </summary>
		protected override void OnInit(System.EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {
			this.ID = "EscrowAccountDeposit";
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
