namespace Welririx.Resources.Escrow {
    /// <summary>
    /// EscrowAccountsPopup class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class EscrowAccountsPopup {
        /// <summary>
        /// gdSearch control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.Grid gdSearch;
        
        /// <summary>
        /// GroupBox1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GroupBox GroupBox1;
        
        /// <summary>
        /// gbSearchCriteria control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GroupBox gbSearchCriteria;
        
        /// <summary>
        /// ebEscrowAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebEscrowAccount;
        
        /// <summary>
        /// ebAccountType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebAccountType;
        
        /// <summary>
        /// ebLastName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebLastName;
        
        /// <summary>
        /// ebFirstName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebFirstName;
        
        /// <summary>
        /// srFromTransactionDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox srFromTransactionDate;
        
        /// <summary>
        /// srToTransactionDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox srToTransactionDate;
        
        /// <summary>
        /// RG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.SearchGridLayout RG;
    }
}
