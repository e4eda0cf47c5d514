namespace Welririx.Resources.Escrow {
    /// <summary>
    /// EscrowAccountTransactionGrid class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class EscrowAccountTransactionGrid {
        /// <summary>
        /// gXferGrid control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.Grid gXferGrid;
        
        /// <summary>
        /// gcAccount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcAccount;
        
        /// <summary>
        /// gcType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcType;
        
        /// <summary>
        /// gcDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcDate;
        
        /// <summary>
        /// gcBy control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcBy;
        
        /// <summary>
        /// gcAmount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcAmount;
        
        /// <summary>
        /// gcReason control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcReason;
        
        /// <summary>
        /// gcPayKey control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcPayKey;
        
        /// <summary>
        /// gcRef control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcRef;
        
        /// <summary>
        /// gcComments control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.GridColumn gcComments;
        
        /// <summary>
        /// ttTransactionLinkRet control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.TextTemplate ttTransactionLinkRet;
    }
}
