/*
 * Declares the escrow enums for account status, pay method and withdraw method. It also declares
 * the interfaces that accounts, account collections, transactions and payments implement.
 */
namespace Welririx.Resources {
	using System;
	using System.Collections;
	using Welririx.Core;
	using Welririx.Core.AccessControl;
	using Welririx.Core.Data;
	using Welririx.Core.Types;

	/// <summary>
	/// The status of an escrow account. Open, Close and Expired are the names the transfer and popup applets use.
	/// </summary>
	public enum EscrowAccountStatus {
		All = 0,
		Active = 1,
		Inactive = 2,
		Closed = 3,
		/// <summary>
		/// The aliases share values, so Open equals Active (1), Close equals Inactive (2) and
		/// Expired equals Closed (3). A status comparison cannot tell a pair apart, and ToString on
		/// such a value may give either name.
		/// </summary>
		Open = Active,
		Close = Inactive,
		Expired = Closed
	}

	/// <summary>
	/// Numbered in step with EscrowWithdrawMethod, so casting from one to the other maps Cash,
	/// Check, CreditCard and DebitCard to Cash, Check, Credit and Debit.
	/// </summary>
	public enum EscrowPayMethod { Cash = 0, Check = 1, CreditCard = 2, DebitCard = 3 }

	public enum EscrowWithdrawMethod { Cash = 0, Check = 1, Credit = 2, Debit = 3 }

	public interface IEscrowAccount {
		UserInfo UserInfo { get; }
		int EscrowAccountKey { get; set; }
		string AccountNumber { get; set; }
		CodeValue AccountType { get; }
		ContactHolder AccountHolder { get; }
		EscrowAccountStatus AccountStatus { get; set; }
		DateTime AccountStatusDateTime { get; set; }
		int AccountStatusBy { get; set; }
		void Clear();
		Result AddEscrowAccount();
		Result UpdateEscrowAccount();
		Result LoadByKey();
		Result LoadByID();
		Result DeleteEscrowAccount();
		/// <summary>
		/// Payment and transaction are passed by ref, so the implementation may hand back objects
		/// other than the ones the caller passed.
		/// </summary>
		Result AddEscrowDeposit(ref IEscrowPayment payment, ref IEscrowTransaction transaction);
		Result AddEscrowWithdrawal(ref IEscrowPayment payment);
		Result AddEscrowAdjustment(ref IEscrowTransaction transaction);
		Result TransferFunds(int targetAccountKey, IEscrowTransaction transaction);
	}

	public interface IEscrowAccountCollection : IEnumerable {
		Result Load(DBOperativeCollection operatives);
		void Remove(IEscrowAccount account);
	}

	public interface IEscrowTransaction {
		decimal TransactionAmount { get; set; }
	}

	public interface IEscrowPayment {
		decimal PaymentAmount { get; set; }
		string Comments { get; set; }
		string CheckIssuingBank { get; set; }
		string CheckwriterID { get; set; }
		string CheckAccountHolderName { get; set; }
		string CheckNumber { get; set; }
		string CardType { get; set; }
		string CardAuthorization { get; set; }
		string CardBank { get; set; }
		string CardHolderName { get; set; }
		string CardNumber { get; set; }
		DateTime CardExpirationDate { get; set; }
	}
}
