namespace Welririx.Resources.Escrow{
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// Code-behind for the status tab that Rule_swpStatus fills. The fields bind by name to the
    /// markup.
    /// </summary>
    public class EscrowInformationViewerStatus : System.Web.UI.UserControl{
        protected Welririx.UI.Web.Controls.TextTemplate TextTemplate5;
        protected Welririx.UI.Web.Controls.GroupArea gaEscrowAccount;
        protected Welririx.UI.Web.Controls.GroupArea gaTransactions;
        protected Welririx.UI.Web.Controls.DropDownBox ddbStatus;
        protected Welririx.UI.Web.Controls.EditBox ebAccountBalance;
        protected Welririx.UI.Web.Controls.EditBox ebMaxBalance;
        /// <summary>
        /// This container is the target of the transaction swaps in Rule_swpStatus,
        /// OnReturnFromXfer and OnReviewAllTransactions.
        /// </summary>
        protected UserControlContainer uccTransactions;
        protected Welririx.UI.Web.Controls.EditBox ebMinimumBalance;
        private void Page_Load(object sender, System.EventArgs e) {
        }
        protected override void OnInit(System.EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
