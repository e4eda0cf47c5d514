namespace Welririx.Resources.Escrow {
    /// <summary>
    /// EscrowAccountWithdraw class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class EscrowAccountWithdraw {
        /// <summary>
        /// nbEscrowAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.NavigationBar nbEscrowAccount;
        
        /// <summary>
        /// ebEscrowAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebEscrowAccount;
        
        /// <summary>
        /// ddbStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.DropDownBox ddbStatus;
        
        /// <summary>
        /// ebBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebBalance;
        
        /// <summary>
        /// uccPayment control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.UserControlContainer uccPayment;
        
        /// <summary>
        /// ebMinBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebMinBalance;
        
        /// <summary>
        /// gbEscrowAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GroupBox gbEscrowAccount;
    }
}
