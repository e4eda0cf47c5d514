/*
 * Backs a modal dialog for editing an existing escrow account. InitView(object) saves the
 * account's status and number into state, registers the account in CompList under "Escrow" and
 * opens the page. InitialLoad then rebuilds the contact child applet and sets the status
 * drop-down. OnSaveAccount compares the edited account with the saved values to decide whether to
 * stamp status details and whether to look for a duplicate number. CheckContinue calls it once a
 * contact key is chosen, and CleanUpStateSettings clears the saved values.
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

	public class ChangeEscrowAccountInformationApplet : ChildVisualApplet {
		//--------------------------------------//
		private const string ESCROW = "Escrow";
		private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
		private const string ACTNO = "ACTNO";
		private const string STATUS = "STATUS";
		private const string CONTACTAPPLET = "Welririx.Resources.ContactControlApplet";
		/// <summary>
		/// Loads the localized window title by resource key; the WindowTitle field initializer
		/// calls it once per applet instance.
		/// </summary>
		public static string Title() {
			string s = "";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"EscrowActInfo");
			return s;
		}
		/// <summary>
		/// Loads the localized duplicate-account message that OnSaveAccount shows; it also runs
		/// through a field initializer.
		/// </summary>
		public static string AccountError() {
			string s = "";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"AccountExists");
			return s;
		}

		//--------------------------------------//
		private string WindowTitle = Title();
		private string ACCOUNTEXISTSERROR = AccountError();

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
			// A null or non-escrow argument skips all setup, so no modal opens and Success is
			// returned.
			IEscrowAccount escrow = oEscrow as IEscrowAccount;
			if (escrow != null) 
			{
				// OnSaveAccount compares these saved values against the account after the user has
				// edited it.
				this.SaveStateValue(STATUS, escrow.AccountStatus);
				this.SaveStateValue(ACTNO, escrow.AccountNumber);
				this.CompList.Add(escrow, ESCROW);
				
				// add any information to pass in query string from here
				oResult = oResult + OpenModalWindow(PagePath+"/ChangeEscrowAccountInformation.aspx",810,880,WindowTitle);
			}
			return oResult;
		}	
		
		//. Initial Page Load
		protected override Result InitialLoad() {
			Result oResult = Result.Success;
			string strControl = "";
			string strField = "";
			strControl = CONTACTAPPLET;
			strField = "Escrow.AccountHolder.ContactKey";
			// Check if the requested applet exists in the application.
			VisualDelegate oAppDelegate = this.FindChild(strControl);
			if (oAppDelegate != null){
				this.RemoveChild(oAppDelegate.AppletID);					
			}
			object[] parms2 = new Object[] {true,false};
			oResult = AddChildAppletEx(null,
				strControl,
				"uccContact",
				strField,
				parms2);
				UI.Web.Controls.DropDownBox ddStatus = (UI.Web.Controls.DropDownBox) this.FindControl("ddbStatus");
                if (ddStatus != null)
                {
                    IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
                    if (oEscrowAccount != null)
                    {
                        // Status maps to a drop-down position: Active is 0, Inactive is 1, and any
                        // other value, including Closed, is 2.
                        switch (oEscrowAccount.AccountStatus)
                        {
                            case EscrowAccountStatus.Active:
                                ddStatus.SelectedIndex = 0;
                                break;
                            case EscrowAccountStatus.Inactive:
                                ddStatus.SelectedIndex = 1;
                                break;
                            default:
                                ddStatus.SelectedIndex = 2;//closed
                                break;
                        }
                    }
                }
			// Only the result of adding the contact child is returned; the drop-down step never
			// changes it.
			return oResult;
		}
	
		//--------------------------------------//
		protected override void CleanUpStateSettings() {
			base.CleanUpStateSettings();
			this.ClearStateValue(STATUS);
			this.ClearStateValue(ACTNO);
		}
	
		public Result OnCloseAccount() {
			Result oResult = Result.Success;
			//Close View
			oResult = CloseModalView();

			return oResult;
		}

		public Result OnSaveAccount() {
			Result oResult = Result.Success;
			if(ValidatePageControls()) {
				//Get Application from Composite
				IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
				if (oEscrowAccount != null) {
					// Example: the account was loaded as Active and is saved as Inactive, so the
					// values differ and the status date and employee are stamped. An unchanged
					// status leaves them as they were.
					int nStatus = (int)this.GetStateValue(STATUS);
					if (nStatus != (int)oEscrowAccount.AccountStatus) {
						// Add Account Status Info
						oEscrowAccount.AccountStatusDateTime = DateTime.Now;
						oEscrowAccount.AccountStatusBy = oEscrowAccount.UserInfo.Employee.EmployeeID;
					}

					if(oResult.IsSuccess) {
						oResult = ValidateChildApplets();
						// If the child applets return severity Continue, the save is skipped
						// without an error.
						if(oResult.IsSuccess && oResult.Severity!=ResultSeverity.Continue) {
							bool save = true;
							//First checks if the Account Number has changed
							//if so, it looks for any Account which has the same number.
							string acctNo = (string)this.GetStateValue(ACTNO);
							// Example: the account was opened as A100 and saved as A200, so A200
							// is looked up. Any result other than NoDataFound counts as taken: the
							// message box opens and nothing is saved. An unchanged number skips
							// the lookup.
							if (acctNo != oEscrowAccount.AccountNumber) {
								oResult = FindAccountNumber(oEscrowAccount);
								if (!oResult.IsNoDataFound) {
									// There is an existing account, so prompt user before continuing
									save = false;
									oResult = OpenMessageBox(ACCOUNTEXISTSERROR);
								}
							}
							if (save) {
								oResult=oEscrowAccount.UpdateEscrowAccount();
								if(oResult.IsSuccess) {
									oResult = CloseModalView();
								} else {
									// For code 6699984 the description is attached to ebMaxBalance
									// and NoDataFound is returned in place of the failure. Any
									// other failure is returned unchanged.
									if (oResult.Code == 6699984) { //Above Max Balance
										SetValidationMessage("ebMaxBalance", oResult.Description);
										oResult = Result.NoDataFound;
									}
								}
							}
						}
					} 
				}
			}

			return oResult;
		}

		protected override Result CheckContinue() {
			Result oResult = Result.Success;
			
			IEscrowAccount oEscrowAccount = (IEscrowAccount)this.CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {
				string strControlName = CONTACTAPPLET;
				if (this.ChildDelegates.Count > 0)
				{
					VisualDelegate oVDelegate = FindChild(strControlName);
					if (oVDelegate != null)
					{
						// A contact key that is null, empty, a single space or "1" does not
						// trigger a save.
						object oPrimaryKey = GetDelegateProperty(oVDelegate, "PrimaryKey");
						if (oPrimaryKey != null && oPrimaryKey.ToString().Length > 0 && oPrimaryKey.ToString() != " " && oPrimaryKey.ToString() != "1")
						{
							oResult = OnSaveAccount();
						}
					}
				}
			}
			return oResult;
		}
		/// <summary>
		/// Loads a separate component by the edited number, so the bound account itself is not
		/// reloaded. If no component can be created, Success is returned, and OnSaveAccount treats
		/// that as an existing account.
		/// </summary>
		private Result FindAccountNumber(IEscrowAccount escrow) {
			Result oResult = Result.Success;
			//Create EscrowAccount Component
			IEscrowAccount obj = (IEscrowAccount)NewComponent(EscrowAccountMoniker);
			if (obj != null) {
				obj.AccountNumber = escrow.AccountNumber;
				oResult = obj.LoadByID();
			}
			return oResult;
		}
	}
}
