namespace Welririx.Resources.Escrow {
    /// <summary>
    /// EscrowAccountTransactionsTxt class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class EscrowAccountTransactionsTxt {
        /// <summary>
        /// ttReviewAllTransactions control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To change this field, edit the declaration in the .designer.cs file.
        /// </remarks>
        protected global::Welririx.UI.Web.Controls.TextTemplate ttReviewAllTransactions;
    }
}
