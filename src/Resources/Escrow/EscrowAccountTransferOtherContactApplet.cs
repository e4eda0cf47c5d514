/*
 * Lets a user move money from one escrow account into an escrow account held by a different
 * contact, through a modal page. InitView(object) loads the possible target accounts. It then
 * stores the source account, a new transaction and the loaded collection in CompList under three
 * string keys and opens the page. InitialLoad and OnAddTransfer read those entries back, so
 * InitView(object) must have run first. OnAddTransfer passes the selected grid key and the
 * transaction to the source account's TransferFunds and closes the window on success.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;


namespace Welririx.Resources.Escrow
{
	public class EscrowAccountTransferOtherContactApplet:ChildVisualApplet
	{
	
		#region constants
		/// <summary>
		/// CompList keys: InitView(object) stores components under them and InitialLoad and
		/// OnAddTransfer fetch them back, so a changed key must match in every place.
		/// </summary>
		private const string TRANSACTION		= "Transaction";
		private const string ESCROW 	= "Escrow";
		private const string ESCROWACCOUNTS	    = "EscrowAccounts";

        private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
        /// <summary>
        /// InitView(object) passes the collection and transaction monikers to NewComponent to
        /// create fresh components.
        /// </summary>
        private const string EscrowAccountCollectionMoniker = "Welririx.Resources.EscrowAccountCollection";
        private const string TransactionMoniker = "Welririx.Resources.EscrowTransaction";
		#endregion


	    #region  ================= (6.0) Public Methods ======================

		/// <summary>
		/// Each message field is filled when the applet instance is constructed, by a static helper
		/// that fills an empty string by reference from the localized string table.
		/// </summary>
		private string ZeroTransferError=TransferAmount();
		public static string TransferAmount()
        {
            string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"CheckZeroForTransferAmount");
            return Result;
        }
		
		private string NOACCOUNTSERROR=Contact();
		public static string Contact()
        {
            string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"CheckContact");
            return Result;
        }
		
		/// <summary>
		/// Title given to the modal window that InitView(object) opens.
		/// </summary>
		private string WindowTitle=EscrowTransfer();
		
	    public static string EscrowTransfer()
        {
            string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"EscrowAccountTransfer");
            return Result;
        }
		

		private string NOSELECTIONERROR=SelectAccount();
		
	    public static string SelectAccount()
        {
            string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"NoAccountSelected");
            return Result;
        }
	    #endregion

		#region ================= (1.0) Public Properties ===================
		
		#endregion

		#region ================= (2.0) Enums ===============================
		#endregion

		#region ================= (3.0) Variables ===========================
		#endregion

		#region ================= (4.0) Constructors & Destructors ==========

		#endregion

		#region ================= (5.0) View =============================
		
		/// <summary>
		/// This method is called when the applet is called for ADD.
		/// </summary>
		/// <returns>Welririx.Core.Result</returns>
		/// <param>none</param>
		public override Result InitView()
		{
			// The ADD entry point does no work and reports success; a transfer can only start from
			// InitView(object).
			Result r = Result.Success;

			return r;
		}
		
		/// <summary>
		/// This method is called when the applet is called for VIEW/EDIT.
		/// Basic functionality is to open up the Edit page.
		/// </summary>
		/// <returns>Welririx.Core.Result</returns>
		/// <param name="oEscrow">IEscrowAccount - current DataClass being edited</param>
		public override Result InitView(object oEscrow)
		{
			Result r = Result.Success;

			// Because of the as cast, an argument that is not an IEscrowAccount becomes null, so
			// the check below skips everything and Success is returned with no window.
			IEscrowAccount escrow=( oEscrow as IEscrowAccount );
            IEscrowTransaction transaction = (IEscrowTransaction)NewComponent(TransactionMoniker);
            IEscrowAccountCollection escrowAccounts = (IEscrowAccountCollection)NewComponent(EscrowAccountCollectionMoniker);
   
			if (escrow != null && escrowAccounts != null && transaction != null)
			{
                r = LoadEscrowAccounts(escrow, escrowAccounts);
                if (r.IsSuccess)
                {
                    // A successful load that found no rows shows the no-accounts message instead
                    // of the page, and the no-data result goes back to the caller.
                    if (!r.IsNoDataFound)
                    {
                        // The entries are stored only when targets exist, so the page's later
                        // callbacks can find them.
                        CompList.Add(escrow, ESCROW);
                        CompList.Add(transaction, TRANSACTION);
                        CompList.Add(escrowAccounts, ESCROWACCOUNTS);
                        // The window's result is added to the load result; the window is sized 635
                        // by 686.
                        r += OpenModalWindow(PagePath + "/EscrowAccountTransferOtherContact.aspx", 635, 686, WindowTitle);
                    }
                    else
                    {
                        OpenMessageBox(NOACCOUNTSERROR);
                    }
                }		
			}
			return r;	
		}
		
		
		/// <summary>
		/// This method is called when the page is loaded
		/// </summary>
		/// <param>none</param>
		/// <returns>Welririx.Core.Result</returns>
		protected override Result InitialLoad()
		{

			Result r = Result.Success;

	        // Sets the status drop-down from the source account: Open maps to index 0, Close to 1,
	        // and Expired or any other value to 2.
	        DropDownBox ddbStatus = (DropDownBox)FindControl("ddbStatus");
            if (ddbStatus != null)
            {
                IEscrowAccount escrow = (IEscrowAccount)CompList.GetByID(ESCROW);
                if (escrow != null)
                {
                    switch (escrow.AccountStatus)
                    {
                        case EscrowAccountStatus.Open: ddbStatus.SelectedIndex = 0; break;
                        case EscrowAccountStatus.Close: ddbStatus.SelectedIndex = 1; break;
                        case EscrowAccountStatus.Expired:
                        default: ddbStatus.SelectedIndex = 2; break;
                    }
                }
            }
			return r;
		}
		#endregion


		#region ================= (7.0) State Management ===================
		/// <summary>
		/// This should clean up any state variables. For nested applets, remember to call the base method
		/// in addition to cleaning up local state variables.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
		}
		#endregion

		#region ================= (8.0) PostBack Events - can result in Page Flow ========
		
		/// <summary>
		/// This user clicks on the cancel button to close out the window.
		/// </summary>
		/// <param name="none"></param>
		/// <returns>Welririx.Core.Result</returns>
		public Result OnCloseAccount()
		{
			Result r = Result.Success;
			r = CloseModalView() ; 
			return r;
		}
		
		
		/// <summary>
		/// User clicks on the OK button to transfer the amount to the selected account.
		/// </summary>
		/// <param name="none"></param>
		/// <returns>Welririx.Core.Result</returns>
		public Result OnAddTransfer()
		{
			Result r = Result.Success;	
			
			// Starts at 1 so that, when no grid state is found, the key check below fails and
			// Success is returned without a transfer.
			int selectedAccountKey=1;
			GridState gState = (GridState)GetControlValueContaining ("gContacts");
			if ( gState != null )
			{
				// With no selected row, the user sees the no-selection message and the window
				// stays open.
				if( gState.SelectedKey == null )
				{
					OpenMessageBox(NOSELECTIONERROR);
					return r;
				}
				// The selected key is parsed as an integer, so a key of "42" sends the money to
				// account key 42.
				selectedAccountKey=int.Parse(gState.SelectedKey.ToString());
			}

			// Only keys greater than 1 reach the transfer; a key of 1 or less returns Success and
			// does nothing.
			if ( selectedAccountKey > 1 )
			{
				IEscrowTransaction transaction = (IEscrowTransaction)CompList.GetByID( TRANSACTION );
				IEscrowAccount escrow = (IEscrowAccount)CompList.GetByID( ESCROW );
				if ((transaction != null) && (escrow != null))
				{
					// A zero amount shows a message and returns Success, so the user can correct
					// it in the still-open window.
					if (transaction.TransactionAmount == 0 )
					{
						OpenMessageBox(ZeroTransferError);
						return r;
					}

                    r = escrow.TransferFunds(selectedAccountKey,transaction);
					if (r.IsSuccess)
						r = CloseModalView(); 
					else if (r.Severity == ResultSeverity.Error)
					{
						// An error-severity failure is shown and turned into Success so the window
						// stays open; other failing results are returned unchanged.
						OpenMessageBox(r.Description);
						r = Result.Success;
					}
				}
			}
			return r;					
		}

        /// <summary>
        /// Three not-equal filters drop expired accounts, accounts held by the source account's
        /// contact, and the source account itself, so only live accounts of other contacts are
        /// listed.
        /// </summary>
        private Result LoadEscrowAccounts(IEscrowAccount escrow, IEscrowAccountCollection escrowAccounts)
        {
            Result r = Result.Success;

            DBOperativeCollection dboc = new DBOperativeCollection();
            dboc.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatus", ComparisonOperator.NotEqual, (int)EscrowAccountStatus.Expired));
            dboc.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountHolder", ComparisonOperator.NotEqual, escrow.AccountHolder.ContactKey));
            dboc.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.EscrowAccountKey", ComparisonOperator.NotEqual, escrow.EscrowAccountKey));

            // Fills the collection in place; its result carries the no-data flag that
            // InitView(object) checks.
            r = escrowAccounts.Load(dboc);

            return r;
        }
        #endregion
	}
}  
