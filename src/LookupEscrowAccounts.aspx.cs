/*
 * Code-behind for the escrow account lookup page. It declares the server controls used for search
 * criteria, namely account, type, status, names and transaction and status date ranges, along with
 * the search grid, its columns and menu commands. Its only behavior is hooking Page_Load to the
 * Load event during OnInit.
 */
namespace Welririx.Resources.Escrow{
    using System;
    using Welririx.UI.Web.Controls;

    ///<summary>
    ///The LookupEscrowAccounts UI Page Class
    ///</summary>
    public abstract class LookupEscrowAccounts : Page {
        /// <summary>
        /// Protected fields in an ASP.NET code-behind are bound to the controls in the page markup
        /// whose IDs match the field names.
        /// </summary>
        protected EditBox ebAPNo;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn1;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn2;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn3;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn4;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn5;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn10;
        protected UserControlContainer uccAddress;
        protected MenuCommand mcChangeSiteProperty;
        protected MenuCommand mcChangeApplicationInfo;
        protected MenuCommand mcChangeStatus;
        protected MenuCommand mcChangeApplicant;
        protected MenuCommand mcChangeApplicants;
        protected MenuCommand mcChangeStatusState;
        protected Button button1;
        protected Button button2;
        protected DropDownItem ddiApplicantTypeNone;
        protected DropDownItem ddiCapacityNone;
        protected Button button3;
        protected GroupBox gbSearchCriteria;
        protected DropDownItem ddiApplStatusStopWork;
        protected MenuCommand mcCreateReview;
        protected MenuCommand mcCreateInspection;
        protected GridColumn gcAddress;
        protected UserControlContainer UserControlContainer1;
        protected SearchGridLayout RG;
        protected GridColumn gcGroupName;
        protected MenuCommand mcRemoveFromGroup;
        protected NavigationBar nbSearchEscrowAcct;
        protected EditBox ebEscrowAccount;
        protected EditBox ebAccountType;
        protected DropDownBox ddbStatus;
        protected SearchRange srTransaction;
        protected GroupBox GroupBox1;
        protected Grid gdSearch;
        protected EditBox ebLastName;
        protected EditBox ebFirstName;
        protected GridColumn gcFirst;
        protected GridColumn gcLast;
        protected GridColumn gcAddress1;
        protected EditBox srFromTransactionDate;
        protected EditBox srToTransactionDate;
        protected EditBox srFromStatusDate;
        protected EditBox srToStatusDate;
        protected GridColumn gridColumn6;
        /// <summary>
        /// Empty handler; InitializeComponent subscribes it to Load, so page loading does no extra
        /// work here.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
        }
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load subscription exists before the
        /// base page finishes initializing.
        /// </summary>
        protected override void OnInit(EventArgs e) {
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

        private void ebWorkType_TextChanged(object sender, System.EventArgs e) {
        
        }
    }
}
