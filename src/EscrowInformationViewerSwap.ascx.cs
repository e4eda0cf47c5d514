namespace Welririx.Resources.Escrow{
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// Loaded into uccInformationSwap by the viewer's InitialLoad. The fields bind by name to the
    /// markup.
    /// </summary>
    public class EscrowInformationViewerSwap : System.Web.UI.UserControl {
        protected Welririx.UI.Web.Controls.TabPage tpgApplCDR;
        protected Welririx.UI.Web.Controls.TabPage tpModelHome;
        /// <summary>
        /// InitialLoad(string) searches ids for this name to capture the tab pane prefix, so
        /// renaming it stops that capture.
        /// </summary>
        protected Welririx.UI.Web.Controls.TabPane tpAccountInfo;
        protected Welririx.UI.Web.Controls.EditBox ebEscrowAccount;
        protected Welririx.UI.Web.Controls.EditBox ebAccountType;
        protected Welririx.UI.Web.Controls.EditBox ebHolder;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;

        protected GroupBox GBInformation;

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
