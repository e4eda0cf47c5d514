namespace Welririx.Resources.Escrow{
    using System;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.ServerApplication;
    using Welririx.Core.Types;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.UI.Web.State;

    /// <summary>
    /// The visual applet for an Escrow Information Viewer
    /// </summary>
    public class EscrowInformationViewerApplet : InfoViewerApplet {

        #region Private Constants
        /// <summary>
        /// The type of the Escrow Account component.
        /// </summary>
        private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
        /// <summary>
        /// The key for the Escrow Account.
        /// </summary>
        private const string ESCROW = "Escrow";
        /// <summary>
        /// Loaded once per applet instance. Each message is shown when that action is attempted on
        /// a closed account. Both transfer actions share the transfer message.
        /// </summary>
        private string CLOSEDDEPOSITERROR = ClosedAccountD();
        private string CLOSEDWITHDRAWALERROR = ClosedAccountW();
        private string CLOSEDADJUSTMENTERROR = ClosedAccountA();
        private string CLOSEDTRANSFERERROR = ClosedAccountT();

        /// <summary>
        /// The state value for the Decorated UCC for the tab pane in the viewer page.
        /// </summary>
        private const string m_STATE_DEC_TabPaneUCC = "TabPaneUCC";

        /// <summary>
        /// The state value for the Decorated UCC for the transaction in the viewer page.
        /// </summary>
        private const string m_STATE_DEC_TransactionUCC = "TransactionUCC";
        #endregion

        #region Properties
        /// <summary>
        /// Get the value of the state variable for the decorated user control for the Tab Pane
        /// </summary>
        protected string DecoratorTabPane {
            get {
                // When no value is stored this returns an empty string, so callers that prepend it
                // to a control name get the bare name.
                if (this.GetStateValue(m_STATE_DEC_TabPaneUCC) != null) {
                    return (string)this.GetStateValue(m_STATE_DEC_TabPaneUCC);
                }
                return "";
            }
            set {
                // Set by InitialLoad(string) from the id prefix and cleared in
                // CleanUpStateSettings.
                this.SaveStateValue(m_STATE_DEC_TabPaneUCC, value);
            }
        }

        /// <summary>
        /// Get the value of the state variable for the decorated user control for the Transaction type
        /// </summary>
        protected string DecoratorTransactionUcc {
            get {
                if (this.GetStateValue(m_STATE_DEC_TransactionUCC) != null) {
                    return (string)this.GetStateValue(m_STATE_DEC_TransactionUCC);
                }
                return "";
            }
            set {
                this.SaveStateValue(m_STATE_DEC_TransactionUCC, value);
            }
        }
        #endregion

        #region Initiate Controls

        /// <summary>
        /// Used to instantiate the applet.
        /// </summary>
        public override Result InitView() {
            Result res = Result.Success;
            #region Method Variable Scope
            #endregion

            return res;
        }
        /// <summary>
        /// Used to instantiate the applet.
        /// </summary>
        /// <param name="objKey">The Escrow Account.</param>
        public override Result InitView(object objKey) {
            Result res = Result.Success;

            // The key may arrive wrapped in an array or as text, so it is normalised to an int.
            // int.Parse throws on non-numeric text.
            objKey = UnwrapArray(objKey);
            if (objKey is string) {
                objKey = int.Parse(objKey as string);
            }

            // If InitInfoViewer fails or no account component is registered, nothing is loaded and
            // no window opens.
            res = InitInfoViewer(objKey, ESCROW);
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null && res.IsSuccess) {
                eto.EscrowAccountKey = Converter.CastToInt(objKey);
                res = eto.LoadByKey();
                // The window opens only when the load succeeded and found a row. For an unknown
                // key the result is returned without a window.
                if ((res.IsSuccess) && (!res.IsNoDataFound)) {
                    // The viewer window is 810 wide and 766 high.
                    res += OpenWindow(PagePath + "/EscrowInformationViewer.aspx", 810, 766);
                }
            }

            return res;
        }

        protected override Result InitialLoad(string id) {
            Result res = base.InitialLoad(id);
            if (id != null) {
                // Stores the text before the first occurrence of the control name as a prefix. For
                // example, id "ctl0_tpAccountInfo" stores "ctl0_". At position 0 there is no
                // prefix and the stored value is left unchanged.
                if (id.LastIndexOf("tpAccountInfo") > -1) {
                    int position = 0;
                    string stringName = "";
                    position = id.IndexOf("tpAccountInfo");
                    if (position > 0) {
                        stringName = id.Substring(0, position);
                        DecoratorTabPane = stringName;
                    }
                } else if (id.LastIndexOf("uccTransactions") > -1) {
                    int position = 0;
                    string stringName = "";
                    position = id.IndexOf("uccTransactions");
                    if (position > 0) {
                        stringName = id.Substring(0, position);
                        DecoratorTransactionUcc = stringName;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Overrides InitialLoad
        /// </summary>
        protected override Result InitialLoad() {
            Result res = Result.Success;

            // The information control is swapped in before the base load runs. The two results are
            // combined with +=.
            res = SwapView("uccInformationSwap", PagePath + "/EscrowInformationViewerSwap.ascx");
            res += base.InitialLoad();

            return res;
        }


        /// <summary>
        /// Clean up approrpiate state settings.
        /// </summary>
        protected override void CleanUpStateSettings() {
            //Clean up base settings
            base.CleanUpStateSettings();
            // Both prefixes are cleared so they do not carry over to the next use of the applet
            // state.
            this.ClearStateValue(m_STATE_DEC_TabPaneUCC);
            this.ClearStateValue(m_STATE_DEC_TransactionUCC);
        }

        /// <summary>
        /// Sets default storage/control values such as Context, IDs, etc.
        /// </summary>
        protected override Result SetDefaultValues() {
            Result res = base.SetDefaultValues();
            if (res.IsSuccess) {
                IEscrowAccount eto;
                // Registers the empty account component that InitView(object) later fills by key.
                // If NewComponent returns null, nothing is registered and InitView skips loading.
                eto = (IEscrowAccount)this.NewComponent(EscrowAccountMoniker);
                if (eto != null) {
                    CompList.Add(eto, ESCROW);
                }
            }
            return res;
        }
        #endregion

        #region Visual Delegates from child UCCs/Applets

        /// <summary>
        /// This delegate is called when the Escrow Account form is closed for a new or existing account.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Result EscrowModalPageClosed(params object[] obj) {
            Result res = Result.Success;

            // Every child dialog opened from this viewer reports back here, so the viewer reloads
            // and shows what the dialog saved.
            res = SetFormData();

            return res;
        }

        #endregion

        #region Events
        /// <summary>
        /// Change the Existing Account Information.
        /// </summary>
        public Result OnChangeAccountInfo() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion

            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                string applet = "Welririx.Resources.Escrow.ChangeEscrowAccountInformationApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
            }
            #region afterOnChangeAccountInfo

            #endregion

            return res;

        }

        /// <summary>
        /// Change the Existing Account Status.
        /// </summary>
        public Result OnChangeAccountStatus() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                string applet = "Welririx.Resources.Escrow.ChangeEscrowAccountStatusApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
            }
            #region afterOnChangeAccountStatus

            #endregion

            return res;
        }

        /// <summary>
        /// Add a Deposit to the Existing Account.
        /// </summary>
        public Result OnDepositFunds() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                // Deposits, withdrawals, adjustments and both transfers are refused on a closed
                // account. Account information and status changes have no such check.
                if ( eto.AccountStatus == EscrowAccountStatus.Closed ){ 
                    OpenMessageBox(CLOSEDDEPOSITERROR);
                }else{ 
                string applet = "Welririx.Resources.Escrow.EscrowAccountDepositApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                // The account component itself is passed.
                // EscrowAccountWithdrawApplet.InitView(object) expects an IEscrowAccount in this
                // position.
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);                    
                }
               
            }
            #region afterOnDepositFunds

            #endregion

            return res;
        }

        /// <summary>
        /// Add a Withdrawal to the Existing Account.
        /// </summary>
        public Result OnWithdrawFunds() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                 if ( eto.AccountStatus == EscrowAccountStatus.Closed ){ 
                    OpenMessageBox(CLOSEDWITHDRAWALERROR);
                }else{
                string applet = "Welririx.Resources.Escrow.EscrowAccountWithdrawApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
                }
            }
            #region afterOnWithdrawFunds

            #endregion

            return res;
        }

        /// <summary>
        /// Add an Adjustment to the Existing Account.
        /// </summary>
        public Result OnAdjustAccountBalance() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                 if ( eto.AccountStatus == EscrowAccountStatus.Closed ){ 
                    OpenMessageBox(CLOSEDADJUSTMENTERROR);
                } else{
                string applet = "Welririx.Resources.Escrow.EscrowAccountAdjustmentApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
                }
            }
            #region afterOnAdjustAccountBalance

            #endregion

            return res;
        }

        /// <summary>
        /// Transfer account balance from this account to a product under the same contact.
        /// </summary>
        public Result OnXferSame() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                 if ( eto.AccountStatus == EscrowAccountStatus.Closed ){ 
                    OpenMessageBox(CLOSEDTRANSFERERROR);
                } else {
                string applet = "Welririx.Resources.Escrow.EscrowAccountTransferSameContactApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
                }
            }
            #region afterOnXferSame

            #endregion

            return res;
        }

        /// <summary>
        /// Transfer account balance from this account to a product under another contact.
        /// </summary>
        public Result OnXferDifferent() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            IEscrowAccount eto = (IEscrowAccount)CompList.GetByID(ESCROW);
            if (eto != null) {
                 if ( eto.AccountStatus == EscrowAccountStatus.Closed ){ 
                    OpenMessageBox(CLOSEDTRANSFERERROR);
                } else {
                string applet = "Welririx.Resources.Escrow.EscrowAccountTransferOtherContactApplet";
                EventDelegate del = new EventDelegate(this.EscrowModalPageClosed);
                object[] args = new object[1] {eto};
                res = CallChildApplet(applet, del, args);
                }
            }
            #region afterOnXferDifferent

            #endregion

            return res;
        }

        /// <summary>
        /// Update this viwer to display the other account after returning from the transfer dialog.
        /// </summary>
        public Result OnReturnFromXfer() {
            Result res = Result.Success;
 
            // The stored prefix targets the container as named on the page. When no prefix was
            // captured, the bare name is used.
            res = SwapView(DecoratorTransactionUcc +  "uccTransactions", PagePath + "/EscrowAccountTransactionsTxt.ascx");
            #region After OnReturnFromXfer
            #endregion
            return res;
        }

        /// <summary>
        /// shows all the transactions.
        /// </summary>
        public Result OnReviewAllTransactions() {
            Result res = Result.Success;
            #region Event Variable Scope
            #endregion
            // Replaces the text summary with the full transaction grid in the same container.
            res = SwapView(DecoratorTransactionUcc  + "uccTransactions", PagePath + "/EscrowAccountTransactionGrid.ascx");
            #region After OnReviewAllTransactions
            #endregion
            return res;
        }

        #region InfoButtons


        /// <summary>
        /// For clicking the Next Button
        /// </summary>
        public override Result InfoNextButtonClicked(object val, bool windowClosed) {
            #region Event Variable Scope
            #endregion
            return base.InfoNextButtonClicked (val, windowClosed);	
        }

        /// <summary>
        /// For clicking the Previous Button
        /// </summary>
        public override Result InfoPreviousButtonClicked(object val, bool windowClosed) {
            #region Event Variable Scope
            #endregion
            return base.InfoPreviousButtonClicked(val, windowClosed);
        }
        #endregion
        #endregion

        #region Value Streams
        /// <summary>
        /// This value stream is used to decorate control information
        /// </summary>
        public Result Rule_swpStatus(params object[] keys) {
            Result res = Result.Success;

            // keys[0] must be the tab name as a string; an empty keys array throws. The
            // transactions swap runs only after the fill succeeds, because the status form
            // declares the uccTransactions container.
            res = FillTab(VContext.SourceID, (string)keys[0], PagePath + "/EscrowInformationViewerStatus.ascx");
            if (res.IsSuccess) {
                 res = SwapView(GetDecoratedName("uccTransactions"), PagePath + "/EscrowAccountTransactionsTxt.ascx"); 
            }

            return res;
        }

        /// <summary>
        /// This value stream is used to decorate control information
        /// </summary>
        public Result Rule_swpMaintenance(params object[] keys) {
            Result res = Result.Success;

            // keys[0] must be the tab name as a string.
            res = FillTab(VContext.SourceID, (string)keys[0], PagePath + "/EscrowInformationViewerMaint.ascx");
            return res;

        }

        #endregion
        #region Privates

        /// <summary>
        /// Populates the page with data.
        /// </summary>
        private Result SetFormData() {
            Result res = Result.Success;
            #region Method Variable Scope
            #endregion
            IEscrowAccount eto;
            eto = CompList.GetById<IEscrowAccount>(ESCROW);
            if (eto != null) {
                // Reloaded from storage so the balance and status reflect what the child dialog
                // saved.
                res = eto.LoadByKey();
                if (res.IsSuccess) {
                    UpdateGridStates();
                    // Each child with a non-empty Bind gets the current value of its bound
                    // property. The loop stops at the first failure and returns that result.
                    foreach (VisualDelegate vd in ChildDelegates) {
                        if ((vd.Bind != null)
                                && (vd.Bind.Length != 0)) {
                            object val = GetComponentProperty(vd.Bind);
                            res = CallChildApplet(vd, "LoadPrimaryKey", val);
                            if (res.HasFailed) {
                                break;
                            }
                        }

                    }
                }
            }


            #region After Set Controls
            #endregion
            return res;
        }
        #endregion
        #region Standard Language
        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string ClosedAccountD() {
            // These helpers supply the closed-account messages loaded into the fields at
            // construction.
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "ClosedAccountDeposits");
            return language;
        }
        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string ClosedAccountW() {
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "ClosedAccountWithdrawals");
            return language;
        }

        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string ClosedAccountA() {
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "ClosedAccountAdjustments");
            return language;
        }

        /// <summary>
        /// Method to grab the language string
        /// </summary>
        public static string ClosedAccountT() {
            string language = "";
            ServerApplication.Strings.LoadLocalString(ref language, "ClosedAccountTransfers");
            return language;
        }
        #endregion
    }
}
