using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;


namespace Welririx.Resources.Escrow
{
	/// <summary>
	/// Modal window for one deposit into an escrow account. The account and a new payment are kept
	/// in CompList under ESCROW and PAYMENT between postbacks.
	/// </summary>
	public class EscrowAccountDepositApplet:ChildVisualApplet
	{
	
		#region constants
		private const string PAYMENT		= "Payment";
		private const string ESCROW 		= "Escrow";

        private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
        private const string PaymentMoniker = "Welririx.Resources.EscrowPayment";
		#endregion


	    #region  ================= (6.0) Public Methods ======================

		/// <summary>
		/// Loaded once per applet instance from the local string "EscrowAccountDeposit".
		/// </summary>
		private string WindowTitle=Deposit();
		
	    public static string Deposit()
        {
            string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"EscrowAccountDeposit");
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
			
			IEscrowAccount escrowAccount=( oEscrow as IEscrowAccount );
            IEscrowPayment payment = (IEscrowPayment)NewComponent(PaymentMoniker);
 
			// If the argument is not an IEscrowAccount or no payment could be created, no window
			// opens and Success is returned.
			if (escrowAccount != null && payment != null)
            {
				CompList.Add(escrowAccount		, ESCROW );
				CompList.Add(payment	    	, PAYMENT );
				r += OpenModalWindow( PagePath + "/EscrowAccountDeposit.aspx", 600, 456, WindowTitle);
			}
			return r;	
		}

		/// <summary>
		/// This method is called when the page is loaded
		/// </summary>
		/// <param name="id"></param>
		/// <returns>Welririx.Core.Result</returns>
		
		protected override Result InitialLoad(string id)
		{
			Result r = base.InitialLoad (id);	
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
			// The cash control is shown first. It matches the Cash case in Rule_swpDeposit.
			r = SwapView ("uccPayment", PagePath + "/EscrowDepositCash.ascx") ; 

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
		/// User clicks on the OK button to add a deposit amount.
		/// </summary>
		/// <param name="none"></param>
		/// <returns>Welririx.Core.Result</returns>
		public Result OnAddDeposit()
		{
			Result r = Result.Success;
			IEscrowAccount escrowAccount = (IEscrowAccount)CompList.GetByID( ESCROW );
			IEscrowPayment payment = (IEscrowPayment)CompList.GetByID( PAYMENT );
            IEscrowTransaction tran = null;

			// If either component is missing from CompList, nothing is saved and Success is
			// returned, so the window stays open.
			if (escrowAccount != null && payment != null)
			{
                // AddEscrowDeposit checks the balance limits before it stores anything, so a
                // refused deposit saves neither the payment nor a transaction.
                r = escrowAccount.AddEscrowDeposit(ref payment,ref tran);
				// Only success closes the window. An Error result is shown in a message box and
				// replaced by Success, so the user can correct the entry. Other results are
				// returned as they are.
				if (r.IsSuccess)
					r = CloseModalView(); 
				else if (r.Severity == ResultSeverity.Error)
				{
					OpenMessageBox(r.Description);
					r = Result.Success;
				}
			}
			return r;
		}

		#endregion

		#region ================= (9.0) Page Events - can result in Page Flow ========================
		
		public Result Rule_swpDeposit( params object[] keys)
		{
			Result r = Result.Success;
	
			string ctlVal = (string)GetControlValueContaining ("ddbStatus");
			// An empty selection changes neither the payment nor the view.
			if ( ctlVal.Length > 0 )
			{
				IEscrowPayment escrowPayment = (IEscrowPayment)CompList.GetByID( PAYMENT );
				if ( escrowPayment != null )
				{
					// Every payment field is cleared when the method changes, so details typed for
					// the earlier method are not saved with the new one.
					escrowPayment.PaymentAmount = 0;
					escrowPayment.Comments = "";
					escrowPayment.CheckIssuingBank = "";
					escrowPayment.CheckwriterID = "";
					escrowPayment.CheckAccountHolderName = "";
					escrowPayment.CheckNumber = "";
					escrowPayment.CardType = "";
					escrowPayment.CardAuthorization = "";
					escrowPayment.CardBank = "";
					escrowPayment.CardHolderName = "";
					escrowPayment.CardNumber = "";
					escrowPayment.CardExpirationDate = DateTime.MinValue;
				}
				// int.Parse throws on a non-numeric value. A number that matches no case still
				// clears the payment but keeps the current view.
				switch( int.Parse(ctlVal) )
				{
					case ((int)EscrowPayMethod.Cash):
					{
						r = SwapView ("uccPayment", PagePath + "/EscrowDepositCash.ascx") ; 
						break;
					}
					case ((int)EscrowPayMethod.Check):
					{
						r = SwapView ("uccPayment", PagePath + "/EscrowDepositCheck.ascx") ; 
						break;
					}
					// Credit and debit cards share one control.
					case ((int)EscrowPayMethod.CreditCard):
					case ((int)EscrowPayMethod.DebitCard):
					{
						r = SwapView ("uccPayment", PagePath + "/EscrowDepositDebitCredit.ascx") ; 
						break;
					}
				}
			}
			return r;
		}
		#endregion
	}
}
