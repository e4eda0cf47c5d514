/*
 * Runs the modal dialog that records a withdrawal against an escrow account. InitView(object)
 * registers the passed account and a newly created payment component in CompList under the ESCROW
 * and PAYMENT keys, then opens the window. InitialLoad shows the cash entry view. Rule_swpWithdraw
 * clears the payment and swaps in the entry view for the chosen method. OnAddWithdrawal reads both
 * components back by key, requires an amount above zero, and posts the withdrawal. Both event
 * handlers depend on InitView(object) having registered the two components first.
 */
namespace Welririx.Resources.Escrow{
    using System;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.ServerApplication;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// The visual applet for an Escrow Account Withdrawal
    /// </summary>
    public class EscrowAccountWithdrawApplet : ChildVisualApplet {

        #region Private Constants
        /// <summary>
        /// The type of the Escrow component.
        /// </summary>
        private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
        /// <summary>
        /// The type of the Payment component.
        /// </summary>
        private const string PaymentMoniker = "Welririx.Resources.EscrowPayment";
        /// <summary>
        /// The key for the Escrow component.
        /// </summary>
        private const string ESCROW = "Escrow";
        /// <summary>
        /// The key for the Payment component.
        /// </summary>
        private const string PAYMENT = "Payment";
        private string ZeroPaymentError = PaymentAmount();
        /// <summary>
        /// Both field initializers call the static language helpers, so the strings are fetched
        /// again each time an applet instance is constructed; WindowTitle becomes the caption of
        /// the modal window.
        /// </summary>
        private string WindowTitle = AccountWithdrawl();
        #endregion

        #region Initiate Controls

        /// <summary>
        /// Used to instantiate the applet.
        /// </summary>
        public override Result InitView() {
            Result res = Result.Success;
            #region Method Variable Scope
            #endregion

            #region Before Initalize Controls
            #endregion

            return res;
        }

        /// <summary>
        /// Used to instantiate the applet.
        /// </summary>
        /// <param name="oEscrow">The Escrow Account to update.</param>
        public override Result InitView(object oEscrow) {
            // Returns Success without opening anything if the argument is not an IEscrowAccount or
            // no payment component is created.
            Result res = Result.Success;
            #region Before Initalize Controls
            #endregion
            // The as-cast yields null for any argument that is not an IEscrowAccount, which sends
            // control past the registration block below.
            IEscrowAccount etoEscrow = (oEscrow as IEscrowAccount);
            IEscrowPayment etoPayment = (IEscrowPayment)NewComponent(PaymentMoniker);

            // Both components must exist before either is registered, so CompList never holds only
            // one of the pair.
            if ((etoEscrow != null) && (etoPayment != null)) {
                // These keys are how OnAddWithdrawal and Rule_swpWithdraw find the same account
                // and payment instances later.
                CompList.Add(etoEscrow, ESCROW);
                CompList.Add(etoPayment, PAYMENT);
                // The += keeps a failure from opening the 600 by 456 window in the returned result
                // instead of overwriting it.
                res += OpenModalWindow(PagePath + "/EscrowAccountWithdraw.aspx", 600, 456,WindowTitle);
            }
            #region After Initalize Controls
            #endregion

            return res;

        }

        /// <summary>
        /// Adds nothing to the base load; the empty regions are placeholders for per-id work.
        /// </summary>
        protected override Result InitialLoad(string id) {
            Result res = base.InitialLoad(id);
            #region Before InitLoad(id)
            #endregion
            #region After InitLoad(id)
            #endregion
            return res;

        }

        /// <summary>
        /// Overrides InitialLoad
        /// </summary>
        protected override Result InitialLoad() {
            // Cash is the starting entry view; Rule_swpWithdraw replaces it when another method is
            // picked.
            Result res = Result.Success;
            #region Initial Load Variable Scope
            #endregion
            #region Before Initial Load
            #endregion
            // Swap the Withdrawal to the proper page
            res = SwapView("uccPayment", PagePath + "/EscrowWithdrawCash.ascx");

            #region After Initial Load
            #endregion
            return res;
        }

        /// <summary>
        /// Clean up approrpiate state settings.
        /// </summary>
        protected override void CleanUpStateSettings() {
            //Clean up base settings
            #region Before Clean Up Settings
            #endregion
            base.CleanUpStateSettings();
            #region After Clean Up Settings
            #endregion
        }

        #endregion
        #region Events
        /// <summary>
        /// Close the Applet without Adding the new Escrow Account Payment.
        /// </summary>
        public Result OnCloseAccount() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion

            #region Before OnCloseAccount
            #endregion
            // close this form
            res = CloseModalView();
            #region After OnCloseAccount
            #endregion
            return res;
        }

        /// <summary>
        /// Process a new Account Payment
        /// </summary>
        public Result OnAddWithdrawal() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion

            #region Before OnAddWithdrawal
            #endregion
            // GetByID returns whatever InitView(object) stored; if either lookup is null the
            // method does nothing and returns Success.
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            IEscrowPayment etoPayment = (IEscrowPayment)CompList.GetByID(PAYMENT);
            if ((eto != null) && (etoPayment != null)) {
                // An amount of zero or less never reaches the account; the user sees the
                // WithdrawAmount message and Success is returned.
                if (etoPayment.PaymentAmount > 0) {
                    res = eto.AddEscrowWithdrawal(ref etoPayment);
                    if (res.IsSuccess) {
                        // The dialog closes only after a successful post, and the close result is
                        // combined with the post result.
                        res += CloseModalView();
                    }
                    else if (res.Severity == ResultSeverity.Error) {
                        OpenMessageBox(res.Description);
                        res = Result.Success;
                    }
                }else{
                	OpenMessageBox(WithdrawAmount());
                }
            }


            #region After OnAddWithdrawal
            #endregion
            return res;
        }
        #endregion

        #region Value Streams
        /// <summary>
        /// This value stream is used to decorate control information
        /// </summary>
        public Result Rule_swpWithdraw(params object[] keys) {
            Result res = Result.Success;

            // Reads the value of the control whose name contains ddbStatus and casts it to string.
            string method = (string)GetControlValueContaining("ddbStatus");

            // An empty selection leaves both the payment and the view unchanged.
            if (method.Length > 0) {
                // first reset the payment values
                IEscrowPayment etoPayment = (IEscrowPayment)CompList.GetByID(PAYMENT);
                if (etoPayment != null) {
                    // Every entry field is cleared so values typed under one method are not
                    // carried into another method's withdrawal.
                    etoPayment.PaymentAmount = 0;
                    etoPayment.Comments = "";
                    etoPayment.CheckIssuingBank= "";
                    etoPayment.CheckwriterID = "";
                    etoPayment.CheckAccountHolderName = "";
                    etoPayment.CheckNumber = "";
                    etoPayment.CardType = "";
                    etoPayment.CardAuthorization = "";
                    etoPayment.CardBank = "";
                    etoPayment.CardHolderName = "";
                    etoPayment.CardNumber = "";
                    etoPayment.CardExpirationDate = DateTime.MinValue;
                }

                // int.Parse throws on non-numeric text; a parsed number with no matching case
                // falls to the default and keeps the current view.
                EscrowWithdrawMethod withdrawMethod = (EscrowWithdrawMethod)int.Parse(method);
                switch(withdrawMethod) {
                    case EscrowWithdrawMethod.Cash:
                        res = SwapView("uccPayment", PagePath + "/EscrowWithdrawCash.ascx");
                        break;
                    case EscrowWithdrawMethod.Check:
                        res = SwapView("uccPayment", PagePath + "/EscrowWithdrawCheck.ascx");
                        break;
                    // Debit and Credit share one entry view because both use the same card fields.
                    case EscrowWithdrawMethod.Debit:
                    case EscrowWithdrawMethod.Credit:
                        res = SwapView("uccPayment", PagePath + "/EscrowWithdrawDebitCredit.ascx");
                        break;
                    default:
                        break;
                }
                #region after Rule_swpWithdraw
                #endregion
            }
            return res;
        }

        #endregion
        #region Standard Language
        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string PaymentAmount() {
            // language starts empty and LoadLocalString fills it by reference from the named local
            // string key. The two helpers below follow the same pattern with their own keys.
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "CheckPaymentAmount");
            return language;
        }
        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string WithdrawAmount() {
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "CheckWithdrawAmount");
            return language;
        }
/// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string AccountWithdrawl() {
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "CheckAccountWithdrawl");
            return language;
        }
        #endregion
    }
}
