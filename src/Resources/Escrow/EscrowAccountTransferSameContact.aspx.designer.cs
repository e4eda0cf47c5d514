namespace Welririx.Resources.Escrow {
    /// <summary>
    /// EscrowAccountTransferSameContact class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class EscrowAccountTransferSameContact {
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
        /// ebBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebBalance;
        
        /// <summary>
        /// ebMinBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebMinBalance;
        
        /// <summary>
        /// ebMaxBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebMaxBalance;
        
        /// <summary>
        /// ebTransferAmt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.EditBox ebTransferAmt;
        
        /// <summary>
        /// gbContacts control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GroupBox gbContacts;
        
        /// <summary>
        /// htmlComments control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.HTMLComments htmlComments;
        
        /// <summary>
        /// gbComments control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GroupBox gbComments;
        
        /// <summary>
        /// gContacts control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.Grid gContacts;
        
        /// <summary>
        /// gcKey control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcKey;
        
        /// <summary>
        /// gcAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcAccount;
        
        /// <summary>
        /// gcDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcDescription;
        
        /// <summary>
        /// gcStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcStatus;
        
        /// <summary>
        /// gcBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcBalance;
        
        /// <summary>
        /// gcMinBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcMinBalance;
        
        /// <summary>
        /// gcMaxBalance control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcMaxBalance;
        
        /// <summary>
        /// ddbStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.DropDownBox ddbStatus;
        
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
