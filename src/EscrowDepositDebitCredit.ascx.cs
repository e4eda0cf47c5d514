namespace Welririx.Resources.Escrow{
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// Code-behind for the card deposit form. The protected fields bind by name to control IDs in
    /// the markup, so renaming one means renaming the markup ID too.
    /// </summary>
    public abstract class EscrowDepositDebitCredit : System.Web.UI.UserControl{
        protected Welririx.UI.Web.Controls.EditBox ebCardAuth;
        protected Welririx.UI.Web.Controls.EditBox ebCardBank;
        protected Welririx.UI.Web.Controls.EditBox ebCardName;
        protected Welririx.UI.Web.Controls.EditBox ebCardType;
        protected Welririx.UI.Web.Controls.EditBox ebCardNumber;
        protected Welririx.UI.Web.Controls.EditBox ebAmt;
        protected Welririx.UI.Web.Controls.EditBox ebComments;
        protected Welririx.UI.Web.Controls.EditBox ebExpireDate;
        private void Page_Load(object sender, System.EventArgs e) {
        }
        protected override void OnInit(System.EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load handler is attached before
            // the base initialisation.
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
