/*
 * Defines the transaction and payment records and their Save methods. Each constructor sets key 1
 * and empty strings. Save then takes a fresh key from the session store for its table and writes a
 * shallow copy of the object under that key.
 */
namespace Welririx.Resources {
	using System;
	using Welririx.Core.Business;

	/// <summary>One movement of an account's balance; a transfer names the other account.</summary>
	public class EscrowTransaction : BusinessComponent, IEscrowTransaction {
		internal const string TABLE = "EscrowTransaction";

		public EscrowTransaction() {
			// Key 1 holds only until Save replaces it with a key from the store.
			TransactionKey = 1;
			Reason = "";
			Comments = "";
		}

		public int TransactionKey { get; set; }
		public int EscrowAccountKey { get; set; }
		public string TransactionType { get; set; }
		public DateTime TransactionDate { get; set; }
		public int EmployeeID { get; set; }
		public decimal TransactionAmount { get; set; }
		public string Reason { get; set; }
		public string Comments { get; set; }
		public int PaymentKey { get; set; }
		public int OtherAccountKey { get; set; }

		internal void Save() {
			TransactionKey = Session.Store.NewKey(TABLE);
			// The key is assigned before cloning so the stored copy carries it. The clone is a
			// snapshot, so later field changes on this object do not reach the stored row, and
			// each further Save writes another row under whatever key NewKey then returns.
			Session.Store.Table(TABLE)[TransactionKey] = MemberwiseClone();
		}
	}

	/// <summary>The cash, check or card payment that a deposit or withdrawal came with.</summary>
	public class EscrowPayment : BusinessComponent, IEscrowPayment {
		internal const string TABLE = "EscrowPayment";

		public EscrowPayment() {
			PaymentKey = 1;
			Comments = CheckIssuingBank = CheckwriterID = CheckAccountHolderName = CheckNumber = "";
			CardType = CardAuthorization = CardBank = CardHolderName = CardNumber = "";
		}

		public int PaymentKey { get; set; }
		public decimal PaymentAmount { get; set; }
		public string Comments { get; set; }
		public string CheckIssuingBank { get; set; }
		public string CheckwriterID { get; set; }
		public string CheckAccountHolderName { get; set; }
		public string CheckNumber { get; set; }
		public string CardType { get; set; }
		public string CardAuthorization { get; set; }
		public string CardBank { get; set; }
		public string CardHolderName { get; set; }
		public string CardNumber { get; set; }
		public DateTime CardExpirationDate { get; set; }

		internal int Save() {
			PaymentKey = Session.Store.NewKey(TABLE);
			Session.Store.Table(TABLE)[PaymentKey] = MemberwiseClone();
			// Returns the new key so the caller can refer to the stored payment.
			return PaymentKey;
		}
	}
}
