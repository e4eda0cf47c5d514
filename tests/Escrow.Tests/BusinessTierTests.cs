/*
 * Tests the account business component directly, without applets: key handout, duplicate-number
 * and balance-limit checks, loading, deleting, money movements and the collection's queries. Each
 * test gets a fresh session, so keys restart and the store starts empty. Accounts are made through
 * session.NewComponent, and results are checked by code, by severity and against the store's
 * tables.
 */
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.UI.Web;
using Xunit;

public class BusinessTierTests {
	private readonly AppSession session = new AppSession();

	/// <summary>
	/// Builds an account that is not yet stored; Added also stores it and fails the test if that
	/// fails.
	/// </summary>
	private EscrowAccount Account(string number, decimal max = 0, decimal min = 0) {
		var account = (EscrowAccount)session.NewComponent("Welririx.Resources.EscrowAccount");
		account.AccountNumber = number;
		account.MaxBalance = max;
		account.MinimumBalance = min;
		return account;
	}

	private EscrowAccount Added(string number, decimal max = 0, decimal min = 0) {
		EscrowAccount account = Account(number, max, min);
		Assert.True(account.AddEscrowAccount().IsSuccess);
		return account;
	}

	/// <summary>
	/// Passes a new payment and a null transaction by ref, as AddEscrowDeposit takes them.
	/// </summary>
	private Result Deposit(IEscrowAccount account, decimal amount) {
		IEscrowPayment payment = new EscrowPayment { Session = session, PaymentAmount = amount };
		IEscrowTransaction transaction = null;
		return account.AddEscrowDeposit(ref payment, ref transaction);
	}

	private int Transactions { get { return session.Store.Table("EscrowTransaction").Count; } }

	[Fact]
	public void AddAndUpdateRefuseAUsedNumberAndAMaximumBelowTheMinimum() {
		EscrowAccount first = Added("A-1");
		Assert.Equal(2, first.EscrowAccountKey);
		// Adding the same object again, or another account with its number, answers code 6011, and
		// so does updating a second account to that number.
		Assert.Equal(6011, first.AddEscrowAccount().Code);
		Assert.Equal(6011, Account("A-1").AddEscrowAccount().Code);
		EscrowAccount second = Added("A-2");
		second.AccountNumber = "A-1";
		Assert.Equal(6011, second.UpdateEscrowAccount().Code);
		second.AccountNumber = "A-2";
		second.MaxBalance = 100;
		second.MinimumBalance = 200;
		Result result = second.UpdateEscrowAccount();
		Assert.Equal(ResultSeverity.Error, result.Severity);
		// A maximum of 100 below a minimum of 200 answers Error with code 6699984 on both update
		// and add, so only the two good accounts are stored.
		Assert.Equal(6699984, result.Code);
		Assert.Equal(6699984, Account("A-3", 100, 200).AddEscrowAccount().Code);
		Assert.Equal(2, session.Store.Table("EscrowAccount").Count);
	}

	[Fact]
	public void LoadByKeyAndByNumberAnswerNoDataFoundWhenAbsent() {
		Added("A-1");
		EscrowAccount byNumber = Account("A-1");
		// LoadByID finds the stored account by its number and fills in its key 2.
		Assert.False(byNumber.LoadByID().IsNoDataFound);
		Assert.Equal(2, byNumber.EscrowAccountKey);
		Assert.True(Account("A-9").LoadByID().IsNoDataFound);
		EscrowAccount byKey = Account("");
		byKey.EscrowAccountKey = 9;
		Assert.True(byKey.LoadByKey().IsNoDataFound);
	}

	[Fact]
	public void DeleteIsRefusedWhileTheAccountHasTransactions() {
		EscrowAccount used = Added("A-1");
		EscrowAccount unused = Added("A-2");
		Assert.True(Deposit(used, 10).IsSuccess);
		// The account with a deposit refuses deletion with the asserted code. The unused one, key
		// 3, is removed, leaving key 2.
		Assert.Equal(0x178C, used.DeleteEscrowAccount().Code);
		Assert.True(unused.DeleteEscrowAccount().IsSuccess);
		Assert.Equal(new[] { 2 }, session.Store.Table("EscrowAccount").Keys.ToArray());
	}

	[Fact]
	public void MovementsKeepTheLimitsAndChangeNothingOnAnError() {
		session.UserInfo.Employee.EmployeeID = 7;
		EscrowAccount account = Added("A-1", 100, 10);
		// With max 100 and min 10, putting in 60 passes. Another 41 would make 101 and fails with
		// the maximum's code. Taking 51 would leave 9, an Error with a different code. An
		// adjustment of -20 then brings 60 to 40.
		Assert.True(Deposit(account, 60).IsSuccess);
		Assert.Equal(6699984, Deposit(account, 41).Code);
		IEscrowPayment payment = new EscrowPayment { Session = session, PaymentAmount = 51 };
		Result below = account.AddEscrowWithdrawal(ref payment);
		Assert.Equal(ResultSeverity.Error, below.Severity);
		Assert.NotEqual(6699984, below.Code);
		IEscrowTransaction adjustment = new EscrowTransaction { Session = session, TransactionAmount = -20 };
		Assert.True(account.AddEscrowAdjustment(ref adjustment).IsSuccess);
		Assert.Equal(40, account.Balance);
		// Only the deposit and the adjustment were recorded: the failed movements left no
		// transaction and only one payment.
		Assert.Equal(2, Transactions);
		Assert.NotEqual(DateTime.MinValue, account.LastTransactionDateTime);
		var stored = (EscrowTransaction)session.Store.Table("EscrowTransaction").Values.First();
		Assert.Equal(60, stored.TransactionAmount);
		Assert.Equal(7, stored.EmployeeID);
		// The first payment also gets key 2.
		Assert.Equal(2, stored.PaymentKey);
		Assert.Single(session.Store.Table("EscrowPayment"));
		IEscrowTransaction toItself = new EscrowTransaction { Session = session, TransactionAmount = 15 };
		// Moving 15 from the account to itself succeeds and leaves the stored balance at 40.
		Assert.True(account.TransferFunds(account.EscrowAccountKey, toItself).IsSuccess);
		Assert.Equal(40, ((EscrowAccount)session.Store.Table("EscrowAccount")[2]).Balance);
	}

	[Fact]
	public void TheCollectionLoadsCopiesOfTheMatchingAccounts() {
		session.Contacts[5] = new ContactIdentity { LastName = "Smith", FirstName = "Ann" };
		EscrowAccount smith = Added("A-100");
		// Only A-100 gets holder 5 and a status date; B-200 keeps both unset.
		smith.AccountHolder.ContactKey = 5;
		smith.AccountStatusDateTime = new DateTime(2026, 3, 1);
		smith.UpdateEscrowAccount();
		Added("B-200");
		var accounts = (EscrowAccountCollection)session.NewComponent("Welririx.Resources.EscrowAccountCollection");
		Func<DBOperative[], string[]> numbers = ops => {
			var collection = new DBOperativeCollection();
			collection.AddRange(ops);
			// When nothing matches, Load answers no data found and numbers gives an empty array.
			return accounts.Load(collection).IsNoDataFound ? new string[0] : accounts.Cast<IEscrowAccount>().Select(a => a.AccountNumber).ToArray();
		};
		// Common IDs are the entity name followed by a property path, e.g.
		// EscrowAccount.AccountHolder.Identity.LastName.
		Func<string, ComparisonOperator, object, DBOperative> op = (id, c, v) => new IDOperativeByCommonID("Resources", "EscrowAccount." + id, c, v);
		Assert.Equal(new[] { "A-100" }, numbers(new[] { op("AccountHolder.Identity.LastName", ComparisonOperator.Like, "sm%") }));
		// The holder itself is compared with 5, and the test expects it to match the holder picked
		// by contact 5.
		Assert.Equal(new[] { "A-100" }, numbers(new[] { op("AccountHolder", ComparisonOperator.Equal, 5) }));
		Assert.Equal(new[] { "B-200" }, numbers(new[] { op("EscrowAccountKey", ComparisonOperator.NotEqual, 2) }));
		Assert.Equal(new[] { "A-100" }, numbers(new[] { op("AccountStatusDateTime", ComparisonOperator.GreaterThanOrEqual, new DateTime(2026, 2, 1)) }));
		// B-200, whose status date was never set, is the account at or before 1 February.
		Assert.Equal(new[] { "B-200" }, numbers(new[] { op("AccountStatusDateTime", ComparisonOperator.LessThanOrEqual, new DateTime(2026, 2, 1)) }));
		var isNullOrLater = new DBOperativeCollection { op("AccountStatusDateTime", ComparisonOperator.IsNull, "null"), op("AccountStatusDateTime", ComparisonOperator.GreaterThanOrEqual, new DateTime(2026, 2, 1)) };
		// The nested group ORs "no status date" with "on or after 1 February", which both accounts
		// pass, and is then ANDed with status Open.
		Assert.Equal(new[] { "A-100", "B-200" }, numbers(new DBOperative[] { new IDOpNestCollection(isNullOrLater, Concatinator.Or, Concatinator.And), op("AccountStatus", ComparisonOperator.Equal, EscrowAccountStatus.Open) }));
		Assert.Empty(numbers(new[] { op("AccountNumber", ComparisonOperator.Like, "C%") }));
		numbers(new[] { op("AccountNumber", ComparisonOperator.Equal, "A-100") });
		accounts.Cast<IEscrowAccount>().Single().AccountNumber = "changed";
		// Changing the loaded account leaves the stored one untouched, so Load hands out copies.
		Assert.Equal("A-100", ((EscrowAccount)session.Store.Table("EscrowAccount")[2]).AccountNumber);
	}
}
