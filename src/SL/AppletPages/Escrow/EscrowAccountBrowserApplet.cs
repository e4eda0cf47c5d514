/*
 * Loads one escrow account by key for a browser detail view and renders it with
 * EscrowAccountBrowserPage.ascx. InitViewEx registers the account under "Escrow" only when the
 * load succeeds. OnViewAccount then opens the information viewer for that account's key.
 */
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
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Controls.Validators;
	using Welririx.UI.Web.Configuration;
	using Welririx.UI.Web.Core;
	using Welririx.UI.Web.Events;

	public class EscrowAccountBrowserApplet : BrowserDetailApplet {
		//--------------------------------------//
		private const string ESCROW = "Escrow";
		private const string ESCROWACCOUNTMONIKER = "Welririx.Resources.EscrowAccount";
			
		//.............
		//.............
		// User Control Properties
		//.............
		//.............

		protected override string PageUrl {
			get {
				return this.PagePath + "/EscrowAccountBrowserPage.ascx";
			}
		}

		//.............
		//.............
		// Functions
		//.............
		//.............
		protected override Result SetDefaultValues() {
			Result oResult = base.SetDefaultValues();
			return oResult;
		}

		public override Result InitViewEx(object key, string strUccControl) {
			Result oResult = Result.Success;
			try {
				IEscrowAccount oEscrowAccount = (IEscrowAccount)this.NewComponent(ESCROWACCOUNTMONIKER);
				// Example: key "42" sets EscrowAccountKey to 42 and loads that account. A
				// non-numeric key throws in int.Parse and a null key throws in ToString; both end
				// in the catch, which opens an error box.
				if (oEscrowAccount != null && key.ToString().Length > 0) {
					oEscrowAccount.EscrowAccountKey = int.Parse(key.ToString());
					oResult = oEscrowAccount.LoadByKey();
					if (oResult.IsSuccess) {
						this.CompList.Add(oEscrowAccount, ESCROW);
					}
				}
			}
			catch (Exception ex) {
				this.OpenErrorBox(ex);
			}
			// This runs after the try/catch, so the base initialization happens even when loading
			// failed.
			oResult = oResult + base.InitViewEx(key, strUccControl);
			return oResult;
		}

		public  Result OnViewAccount() {
			Result oResult = Result.Success;
			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			// With no loaded account nothing is launched and Success is returned.
			if (oEscrowAccount != null) {
				// Launch the Escrow Infomation Viewer applet
				int nAccountKey = oEscrowAccount.EscrowAccountKey;
				oResult = this.CallChildApplet("Welririx.Resources.Escrow.EscrowInformationViewerApplet", null, nAccountKey);
			}
			return oResult;
		}
	}
}
