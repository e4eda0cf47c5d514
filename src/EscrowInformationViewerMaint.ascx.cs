namespace Welririx.Resources.Escrow{
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// Code-behind for the maintenance tab that Rule_swpMaintenance fills. The fields bind by name
    /// to control IDs in the markup, so renaming one breaks that binding.
    /// </summary>
    public class EscrowInformationViewerMaint : System.Web.UI.UserControl {
        protected Welririx.UI.Web.Controls.TextTemplate TextTemplate1;
        protected Welririx.UI.Web.Controls.TextTemplate TextTemplate5;
        protected Welririx.UI.Web.Controls.GroupArea gaEscrowAccount;
        protected Welririx.UI.Web.Controls.GroupArea gaTransactions;
        protected Welririx.UI.Web.Controls.TextTemplate ttDepositFunds;
        protected Welririx.UI.Web.Controls.TextTemplate ttWithdrawFunds;
        protected Welririx.UI.Web.Controls.TextTemplate ttAdjustBalance;
        protected Welririx.UI.Web.Controls.TextTemplate ttXferSame;
        protected Welririx.UI.Web.Controls.TextTemplate ttXferDifferent;
        protected Welririx.UI.Web.Controls.TextTemplate ttChangeAccountInfo;
        private void Page_Load(object sender, System.EventArgs e) {
        }
        protected override void OnInit(System.EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs first so the Load handler is attached before base
            // initialisation.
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
