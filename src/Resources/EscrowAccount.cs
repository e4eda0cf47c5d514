/*
 * Keeps escrow accounts in the session store's EscrowAccount table as detached copies keyed by
 * EscrowAccountKey. An instance is an editing buffer: set the key or number, and LoadByKey or
 * LoadByID copies the stored row into it, while AddEscrowAccount and UpdateEscrowAccount run Check
 * and then store a fresh copy. Every money movement goes through Move, which tests the new balance
 * against the limits, stores the payment and the transaction, then updates and stores the account.
 */
namespace Welririx.Resources {
	using System;
	using System.Linq;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.ServerApplication;
	using Welririx.Core.Types;

	/// <summary>
	/// An escrow account: its number, type, holder, status, limits and balance, kept in the session's data store.
	/// Each deposit, withdrawal, adjustment and transfer stores a transaction.
	/// </summary>
	public class EscrowAccount : BusinessComponent, IEscrowAccount {
		internal const string TABLE = "EscrowAccount";
		private ContactHolder holder;

		public EscrowAccount() {
			EscrowAccountKey = 1;
			AccountNumber = "";
			AccountType = new CodeValue();
			Description = "";
			AccountStatus = EscrowAccountStatus.Active;
		}

		public int EscrowAccountKey { get; set; }
		public string AccountNumber { get; set; }
		public CodeValue AccountType { get; private set; }
		/// <summary>
		/// Built on first use because object initializers such as new EscrowAccount { Session =
		/// Session } set Session only after the constructor has run.
		/// </summary>
		public ContactHolder AccountHolder { get { return holder ?? (holder = new ContactHolder(Session)); } }
		public string Description { get; set; }
		public EscrowAccountStatus AccountStatus { get; set; }
		public DateTime AccountStatusDateTime { get; set; }
		public int AccountStatusBy { get; set; }
		public decimal Balance { get; set; }
		/// <summary>0 is no maximum.</summary>
		public decimal MaxBalance { get; set; }
		public decimal MinimumBalance { get; set; }
		public DateTime LastTransactionDateTime { get; set; }

		private System.Collections.Generic.SortedDictionary<int, object> Rows { get { return Session.Store.Table(TABLE); } }

		public void Clear() {
			// Resets to the constructor's defaults (key 1, status Active, amounts zero). Session
			// and the AccountType and AccountHolder objects stay.
			CopyFrom(new EscrowAccount { Session = Session });
		}

		/// <summary>
		/// Only the code and the contact key cross over, so two instances never share those
		/// objects.
		/// </summary>
		private EscrowAccount CopyFrom(EscrowAccount other) {
			EscrowAccountKey = other.EscrowAccountKey;
			AccountNumber = other.AccountNumber;
			AccountType.Code = other.AccountType.Code;
			AccountHolder.ContactKey = other.AccountHolder.ContactKey;
			Description = other.Description;
			AccountStatus = other.AccountStatus;
			AccountStatusDateTime = other.AccountStatusDateTime;
			AccountStatusBy = other.AccountStatusBy;
			Balance = other.Balance;
			MaxBalance = other.MaxBalance;
			MinimumBalance = other.MinimumBalance;
			LastTransactionDateTime = other.LastTransactionDateTime;
			return this;
		}

		internal EscrowAccount Copy() {
			return new EscrowAccount { Session = Session }.CopyFrom(this);
		}

		private Result Load(object row) {
			if (row == null) {
				return Result.NoDataFound;
			}
			CopyFrom((EscrowAccount)row);
			return Result.Success;
		}

		public Result LoadByKey() {
			object row;
			Rows.TryGetValue(EscrowAccountKey, out row);
			return Load(row);
		}

		/// <summary>Loads the account by its number.</summary>
		public Result LoadByID() {
			// This is an exact, case-sensitive match. Rows come in key order, so the lowest key
			// wins when a number repeats.
			return Load(Rows.Values.Cast<EscrowAccount>().FirstOrDefault(a => a.AccountNumber == AccountNumber));
		}

		public Result AddEscrowAccount() {
			// With 0 as its own key, any stored account with this number, except one stored under
			// key 0, counts as a duplicate. The key is drawn only after the check passes.
			Result result = Check(0);
			if (result.HasFailed) {
				return result;
			}
			EscrowAccountKey = Session.Store.NewKey(TABLE);
			return Save();
		}

		public Result UpdateEscrowAccount() {
			// Its own row is excluded, so resaving an unchanged number passes.
			Result result = Check(EscrowAccountKey);
			return result.HasFailed ? result : Save();
		}

		private Result Check(int ownKey) {
			if (Rows.Values.Cast<EscrowAccount>().Any(a => a.AccountNumber == AccountNumber && a.EscrowAccountKey != ownKey)) {
				return Error(6011, "AccountExists");
			}
			// A MaxBalance of 0 skips this. A MaxBalance of 500 fails against a Balance of 600 or
			// a MinimumBalance of 600.
			if (MaxBalance > 0 && (MaxBalance < Balance || MaxBalance < MinimumBalance)) {
				return Error(6699984, "MaxBalanceTooLow");
			}
			return Result.Success;
		}

		private Result Save() {
			Rows[EscrowAccountKey] = Copy();
			return Result.Success;
		}

		/// <summary>Removes the account, unless a transaction names it.</summary>
		public Result DeleteEscrowAccount() {
			// An account on either side of any transaction, including a transfer's target, cannot
			// be removed.
			if (Session.Store.Table(EscrowTransaction.TABLE).Values.Cast<EscrowTransaction>()
				.Any(t => t.EscrowAccountKey == EscrowAccountKey || t.OtherAccountKey == EscrowAccountKey)) {
				return Error(0x178C, "EscrowAccountInUse");
			}
			Rows.Remove(EscrowAccountKey);
			return Result.Success;
		}

		public Result AddEscrowDeposit(ref IEscrowPayment payment, ref IEscrowTransaction transaction) {
			// Assigned before Move runs, so the caller gets the transaction even when the limits
			// reject it and nothing is stored.
			transaction = new EscrowTransaction { Session = Session, TransactionAmount = payment.PaymentAmount, Comments = payment.Comments };
			return Move((EscrowTransaction)transaction, "Deposit", payment, payment.PaymentAmount);
		}

		public Result AddEscrowWithdrawal(ref IEscrowPayment payment) {
			var transaction = new EscrowTransaction { Session = Session, TransactionAmount = payment.PaymentAmount, Comments = payment.Comments };
			return Move(transaction, "Withdrawal", payment, -payment.PaymentAmount);
		}

		/// <summary>Adds the transaction's signed amount to the balance.</summary>
		public Result AddEscrowAdjustment(ref IEscrowTransaction transaction) {
			return Move((EscrowTransaction)transaction, "Adjustment", null, transaction.TransactionAmount);
		}

		/// <summary>Moves the transaction's amount out of this account into the target account.</summary>
		public Result TransferFunds(int targetAccountKey, IEscrowTransaction transaction) {
			// For its own key the target is this instance, and LoadByKey reloads it, dropping
			// unsaved edits. A self-transfer of 30 from a balance of 100 stores 70, then 100
			// again.
			var target = targetAccountKey == EscrowAccountKey ? this : new EscrowAccount { Session = Session, EscrowAccountKey = targetAccountKey };
			if (target.LoadByKey().IsNoDataFound) {
				return Error(6699986, "AccountNotFound");
			}
			// Tested before anything is stored, so a rejection stores nothing for either account.
			// For example, a balance of 950 with a MaxBalance of 1000 and an amount of 100 fails.
			Result result = target.CheckBalance(target.Balance + transaction.TransactionAmount);
			if (result.HasFailed) {
				return result;
			}
			var moved = (EscrowTransaction)transaction;
			moved.OtherAccountKey = targetAccountKey;
			result = Move(moved, "Transfer", null, -transaction.TransactionAmount);
			if (result.HasFailed) {
				return result;
			}
			// The target gets no transaction row of its own, only the new balance and this
			// account's transaction time.
			target.Balance += transaction.TransactionAmount;
			target.LastTransactionDateTime = LastTransactionDateTime;
			return target.Save();
		}

		private Result CheckBalance(decimal balance) {
			if (MaxBalance > 0 && balance > MaxBalance) {
				return Error(6699984, "AboveMaxBalance");
			}
			if (balance < MinimumBalance) {
				return Error(6699985, "BelowMinimumBalance");
			}
			return Result.Success;
		}

		/// <summary>Changes the balance by the amount, storing the transaction and the payment it came with.</summary>
		private Result Move(EscrowTransaction transaction, string type, IEscrowPayment payment, decimal change) {
			// A balance of 100 with a MinimumBalance of 20 and a change of −90 gives 10, so this
			// returns before anything is stored.
			Result result = CheckBalance(Balance + change);
			if (result.HasFailed) {
				return result;
			}
			if (payment != null) {
				// The payment is stored first so its key can go on the transaction. The balance
				// changes only after the transaction is stored.
				transaction.PaymentKey = ((EscrowPayment)payment).Save();
			}
			transaction.EscrowAccountKey = EscrowAccountKey;
			transaction.TransactionType = type;
			transaction.TransactionDate = LastTransactionDateTime = DateTime.Now;
			transaction.EmployeeID = UserInfo.Employee.EmployeeID;
			transaction.Save();
			Balance += change;
			return Save();
		}

		private static Result Error(int code, string key) {
			// The key is the starting text, passed by reference for LoadLocalString to replace.
			string text = key;
			Strings.LoadLocalString(ref text, key);
			return new Result(ResultSeverity.Error, code, text);
		}
	}
}
