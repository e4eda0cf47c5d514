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

	/// <summary>
	/// Top-level applet for creating an account. It moves between CreateEscrowAccount.aspx and
	/// EscrowAccountComplete.aspx with SetViewPage rather than with modal windows.
	/// </summary>
	public class CreateEscrowAccountApplet : VisualApplet {
		//--------------------------------------//
		private const string ESCROW = "Escrow";
		private const string ESCROWACCOUNTMONIKER = "Welririx.Resources.EscrowAccount";
		private const string CONTACTAPPLET = "Welririx.Resources.ContactControlApplet";

		//--------------------------------------//
		private string CLOSEDDEPOSITERROR = CheckAccount();
		public static string CheckAccount() {
			string s="";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"CheckDeposits");
			return s;
		}

		//. Check Continue if no Contact Selected
		protected override Result CheckContinue() {
			Result oResult = Result.Success;
			// The flag is set only when OnSaveAccount got a Continue result from child validation.
			// Clearing it first makes the deferred save run once per flag.
			if ((string)this.GetStateValue("CheckContinueCameFrom")== "OnSaveAccount") {//prevent manual submit if first did not save
				this.ClearStateValue("CheckContinueCameFrom");
				string strControlName = CONTACTAPPLET;
				try {
					IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
					if (oEscrowAccount != null && this.ChildDelegates.Count > 0) {
						VisualDelegate oVDelegate = FindChild(strControlName);
						if (oVDelegate != null && oVDelegate.Moniker.CompareTo(strControlName) == 0) {
							// The cast throws if PrimaryKey is not a boxed int, including when it
							// is null. The catch below shows the exception in an error box, and
							// Success is returned.
							int intPKey = (int)GetDelegateProperty(oVDelegate,"PrimaryKey");
							// Keys of 1 or less are skipped. The chosen key is written to the
							// bound component field before saving so the account holder gets this
							// contact.
							if (intPKey > 1 &&  oVDelegate.Bind!=null && oVDelegate.Bind.Length>0) {
								SetComponentProperty(oVDelegate.Bind, GetDelegateProperty(oVDelegate,"PrimaryKey"));
								oResult =OnSaveAccount();
							}
						}
					}
				}
				catch (Exception ex) {
					OpenErrorBox(ex);
				}
			}
			return oResult;
		}

		//--------------------------------------//
		protected override void CleanUpStateSettings() {
			base.CleanUpStateSettings();
			this.ClearStateValue("CheckContinueCameFrom");
		}

		public override Result InitView() {
			//Initialize application
			Result oResult = Result.Success;
			//Create Escrow Component
			IEscrowAccount escrow = (IEscrowAccount)NewComponent(ESCROWACCOUNTMONIKER);
			if (escrow != null) 
			{
				this.CompList.Add(escrow, ESCROW);
				SetViewPage(PagePath+"/CreateEscrowAccount.aspx");
			}
			return oResult;
		}
		
		

		//. Initial Page Load
		protected override Result InitialLoad() {
			Result oResult = Result.Success;
			EscrowAccountComplete page = (VContext.Page as EscrowAccountComplete);
			// The completion page has no contact container, so the contact applet is added only on
			// the entry page.
			if ( page == null) {
				string strControl = "";
				string strField = "";
				strControl = CONTACTAPPLET;
				strField = "Escrow.AccountHolder.ContactKey";

				object[] parms2 = new Object[] {true,false};
				oResult = AddChildAppletEx(null,
					strControl,
					GetDecoratedName("uccContact"),
					strField,
					parms2);
			}
			oResult = oResult + base.InitialLoad();
			return oResult;
		}
	
		
		public  Result OnLaunchInfoViewer() {
			Result oResult = Result.Success;
			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {       
				// Launch the Escrow Infomation Viewer applet
				int nAccountKey = oEscrowAccount.EscrowAccountKey;
				oResult = this.CallChildApplet("Welririx.Resources.Escrow.EscrowInformationViewerApplet", null, nAccountKey);
			}

			return oResult;
		}
		//. Create New Account Button
		public  Result OnCreateNewAccount() {
			Result oResult = Result.Success;

			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {       
				// Create a new account that will not display any values except the ContactKey
				oEscrowAccount.AccountHolder.ContactKey = 1;

				//Clear all the properties for the given component
				oEscrowAccount.Clear();

				//Remove the ContactApplet that references the old contactkey
				RemoveChildDelegate(CONTACTAPPLET);
				
				//Set this view to the CreateEscrowAccount page
				oResult = SetViewPage(PagePath+"/CreateEscrowAccount.aspx");
			}
			
			return oResult;
		}

		
		//. Create same Account Button
		public  Result OnCreateSameInfoAccount() {
			Result oResult = Result.Success;

			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {       
				// Other values are kept for the next account; only the number is blanked and the
				// key reset. The contact applet is not removed.
				oEscrowAccount.AccountNumber = "";
				// Create a new account that will not display any values except the ContactKey
				oEscrowAccount.EscrowAccountKey = 1;

				//Set this view to the CreateEscrowAccount page
				oResult = SetViewPage(PagePath+"/CreateEscrowAccount.aspx");
			}
			
			return oResult;
		}
	 
		
		//. Deposite Funds Button
		public  Result OnDepositFunds() {
			Result oResult = Result.Success;
			
			IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
			if (oEscrowAccount != null) {       
				// Launch the Escrow Account Deposit applet
				if (oEscrowAccount.AccountStatus == EscrowAccountStatus.Closed) {
					OpenMessageBox(CLOSEDDEPOSITERROR);
				} else {
					oResult = CallChildApplet("Welririx.Resources.Escrow.EscrowAccountDepositApplet", null, oEscrowAccount);
				}
			}
			return oResult;
		}


		//. Save account Button
		public Result OnSaveAccount() {
			Result oResult = Result.Success;
			if(this.ValidatePageControls()) {
				oResult = ValidateChildApplets();
				// On a Continue result nothing is saved. The flag set below lets CheckContinue
				// retry the save on the next pass.
				if(oResult.IsSuccess && oResult.Severity!=ResultSeverity.Continue) {
					IEscrowAccount oEscrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
					if (oEscrowAccount != null) {
						try {
							oResult=oEscrowAccount.AddEscrowAccount();

							if(oResult.IsSuccess) {
								oResult = SetViewPage(PagePath+"/EscrowAccountComplete.aspx");
							} else {
								// Only Error severity is mapped to a field message and replaced
								// with NoDataFound; other failures are returned unchanged. Errors
								// default to the account number field.
								if (oResult.Severity == ResultSeverity.Error) {
									string sMessage = oResult.Description;
									string control = "ebEscrowAccount";
									if (oResult.Code == 6699984) { //Above Max Balance
										control = "ebMaxBalance";
									} else if (oResult.Code == 6011) { // Account Already Exists
										Welririx.Core.ServerApplication.Strings.LoadLocalString(ref sMessage,"AccountExists");
									}
									SetValidationMessage(control, sMessage);
									oResult = Result.NoDataFound;
								}
							}
						} 
						catch (Exception ex) {
							OpenErrorBox(ex);
						}
					}
				}
				else {
					SaveStateValue("CheckContinueCameFrom","OnSaveAccount");
				}
			}
			return oResult;
		}

		public Result OnCloseAccount() {
			Result oResult = Result.Success;
			//Canceling this applet, use this function that will make remove any session info
			oResult = CloseView();
			return oResult;
		}
		private void RemoveChildDelegate(string moniker) {
			// Check if the requested applet exists in the application.
			VisualDelegate oAppDelegate = this.FindChild(moniker);
			if (oAppDelegate != null){
				this.RemoveChild(oAppDelegate.AppletID);					
			}
		}
	}
}
