/*
 * Backs a modal dialog that posts a manual adjustment to an escrow account. InitView(object)
 * creates an empty transaction component and registers it under "Transaction", next to the passed
 * account under "Escrow". OnAddAdjustment rejects a zero amount. Otherwise it passes the
 * transaction to the account's AddEscrowAdjustment and closes the dialog on success.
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

	public class EscrowAccountAdjustmentApplet : ChildVisualApplet {
		//--------------------------------------//
		private const string ESCROW = "Escrow";
		private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
		private const string TRANSACTION = "Transaction";
		private const string TransactionMoniker = "Welririx.Resources.EscrowTransaction";

		//--------------------------------------//
		private string ZeroTransactionError = CheckAdjustmentAmount();
		/// <summary>
		/// Loads the localized zero-amount message through the ZeroTransactionError field
		/// initializer.
		/// </summary>
		public static string CheckAdjustmentAmount() {
			string s="";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"CheckForZero");
			return s;
		}
		
		//--------------------------------------//
		private string WindowTitle = AccountAdjustment();
		public static string AccountAdjustment() {
			string s = "";
			Welririx.Core.ServerApplication.Strings.LoadLocalString(ref s,"AdjustmentEscrowAccount");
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
			IEscrowAccount escrow = oEscrow as IEscrowAccount;
			IEscrowTransaction transaction = (IEscrowTransaction)NewComponent(TransactionMoniker);
			// Both components must exist; if either is missing, nothing is registered, no window
			// opens and Success is returned.
			if (escrow != null && transaction != null) {
				this.CompList.Add(transaction, TRANSACTION);
				this.CompList.Add(escrow, ESCROW);
				// add any information to pass in query string from here
				oResult = oResult + OpenModalWindow(PagePath+"/EscrowAccountAdjustment.aspx",600,460,WindowTitle);
			}
			return oResult;
		}
	
		//. Initial Page Load
		protected override Result InitialLoad() {
			Result oResult = Result.Success;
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
		public Result OnAddAdjustment() {
			Result oResult = Result.Success;
			if(this.ValidatePageControls()) {
				IEscrowAccount escrowAccount = (IEscrowAccount)CompList.GetByID(ESCROW);
				IEscrowTransaction transaction = (IEscrowTransaction)CompList.GetByID(TRANSACTION);
				if (escrowAccount != null && transaction != null) {
					// Check if the adjustment amount is not 0
					if (transaction.TransactionAmount == Decimal.Zero) {
						OpenMessageBox(ZeroTransactionError);
					} else {
						// The transaction is passed by ref, so the call may replace the local
						// reference.
						oResult= escrowAccount.AddEscrowAdjustment(ref transaction);
						if(oResult.IsSuccess) {
							oResult = CloseModalView();
						} else {
							// Failures with Error severity are shown in a message box and reported
							// as Success, so the dialog stays open. Failures of any other severity
							// are returned as they are.
							if (oResult.Severity == ResultSeverity.Error) {
								OpenMessageBox(oResult.Description);
								oResult = Result.Success;
							}
						}
					}
				}
			}
			return oResult;
		}
	}
}
