/*
 * Backs a small modal dialog that changes an escrow account's status. InitView(object) registers
 * the passed account under "Escrow" and opens the page. InitialLoad selects the drop-down entry
 * that matches the current status. OnUpdateAccount stamps and saves the account and closes the
 * dialog on success.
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
	using Welririx.UI.Web.Events;

	public class ChangeEscrowAccountStatusApplet : ChildVisualApplet {
		//--------------------------------------//
		private const string ESCROW = "Escrow";
		private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
		
		//--------------------------------------//
		private string WindowTitle = AccountStatus();
		/// <summary>
		/// Loads the localized window title, which the WindowTitle field initializer reads once.
		/// </summary>
		public static string AccountStatus() {
			string s = "";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"EscrowAccountStatus");
			return s;
		}

		//.............
		//.............
		// Creation
		//.............
		//.............
	
		public override Result InitView() {
			//Initialize application
			Result oResult = Result.Success;
			return oResult;
		}
		
		public override Result InitView(object oEscrow) {
			//Initialize application
			Result oResult = Result.Success;
			// Without an escrow account nothing is registered, no window opens and Success is
			// returned.
			IEscrowAccount escrow = oEscrow as IEscrowAccount;
			if (escrow != null) 
			{
				this.CompList.Add(escrow, ESCROW);
				// add any information to pass in query string from here
				oResult = oResult + OpenModalWindow(PagePath+"/ChangeEscrowAccountStatus.aspx",600,231,WindowTitle);
			}
			return oResult;
		}	
		
		//. Initial Page Load
		protected override Result InitialLoad() {
			Result oResult = Result.Success;
			UI.Web.Controls.DropDownBox dbStatus = (UI.Web.Controls.DropDownBox)this.FindControl("ddbStatus");
			if (dbStatus != null) {	
				IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
				if (oEscrowAccount != null) {
					// Same mapping as the information dialog: Active is 0, Inactive is 1, and
					// anything else is 2.
					switch (oEscrowAccount.AccountStatus) {
	                    case EscrowAccountStatus.Active:
							dbStatus.SelectedIndex = 0;
							break;
						case EscrowAccountStatus.Inactive:
							dbStatus.SelectedIndex = 1;
							break;
						default:
							dbStatus.SelectedIndex = 2;//closed
							break;
					}
				}
			}
			return oResult;
		}
	
		//--------------------------------------//
		protected override void CleanUpStateSettings() {
			base.CleanUpStateSettings();
		}

		public Result OnCloseAccount() {
			Result oResult = Result.Success;
			//Close View
			oResult = CloseModalView();

			return oResult;
		}
		public Result OnUpdateAccount() {
			Result oResult = Result.Success;
			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {
				// The date and employee are stamped on every save here, whether or not the status
				// changed, and no page validation runs first.
				oEscrowAccount.AccountStatusDateTime = DateTime.Now;
				oEscrowAccount.AccountStatusBy = oEscrowAccount.UserInfo.Employee.EmployeeID;
								
				oResult=oEscrowAccount.UpdateEscrowAccount();
				if(oResult.IsSuccess) {
					oResult = CloseModalView();
				} else {
					// Code 6699984 is shown in a message box and turned into NoDataFound, so the
					// dialog is not closed. Other failures are returned unchanged.
					if (oResult.Code == 6699984) { //Above Max Balance
						OpenMessageBox(oResult.Description);
						oResult = Result.NoDataFound;
					}
				}
			}
			return oResult;
		}
	}
}
