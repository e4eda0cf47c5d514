/*
 * Tests the movement windows opened from the viewer: deposit, withdrawal, adjustment and the two
 * transfers, with their payment-type swaps, their messages and the closed-account refusals. Each
 * test checks the balance both on the viewer and in the store. It also counts stored transactions
 * to show that a refused movement records nothing.
 */
using System.Linq;
using Welririx.Resources;
using Xunit;

public class MoneyJobTests : Jobs {
	private int Transactions { get { return session.Store.Table("EscrowTransaction").Count; } }

	private int OpenViewer(string number, int contact, decimal max = 0, decimal min = 0) {
		int key = CreateAccount(number, contact, max, min);
		session.Open(Viewer, key.ToString());
		return key;
	}

	/// <summary>
	/// Opens a movement window, enters an amount at the given path and clicks its add button.
	/// </summary>
	private void Move(string open, string amountPath, decimal amount, string add) {
		session.Click(open);
		Set(amountPath, amount);
		session.Click(add);
	}

	[Fact]
	public void DepositSwapsThePaymentViewAndAddsToTheBalance() {
		int key = OpenViewer("A-100", 5);
		session.Click("OnDepositFunds");
		Assert.Equal("~/Resources/Escrow/EscrowDepositCash.ascx", session.Active.Filled["uccPayment"]);
		Set("Payment.PaymentAmount", 99);
		// Posting drop-down value 1 and clicking the swap rule replaces the cash view with the
		// check view and resets the amount from 99 to 0.
		session.Post("ddbStatus", "1");
		session.Click("Rule_swpDeposit");
		Assert.Equal("~/Resources/Escrow/EscrowDepositCheck.ascx", session.Active.Filled["uccPayment"]);
		Assert.Equal(0m, Get("Payment.PaymentAmount"));
		Set("Payment.PaymentAmount", 250);
		session.Click("OnAddDeposit");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		// Get answers a decimal, hence 250m; the stored balance agrees.
		Assert.Equal(250m, Get("Escrow.Balance"));
		Assert.Equal(250, Stored(key).Balance);
		Assert.Equal(1, Transactions);
	}

	[Fact]
	public void DepositPastTheMaximumShowsTheMessageAndChangesNothing() {
		int key = OpenViewer("A-100", 5, 100);
		// With max 100, depositing 150 keeps the deposit window open and shows the AboveMaxBalance
		// text.
		Move("OnDepositFunds", "Payment.PaymentAmount", 150, "OnAddDeposit");
		AssertMessage("message: " + Text("AboveMaxBalance"));
		Assert.Equal("EscrowAccountDepositApplet", ActiveName);
		Assert.Equal(0, Stored(key).Balance);
		Assert.Equal(0, Transactions);
	}

	[Fact]
	public void WithdrawChecksTheAmountAndTheMinimum() {
		int key = OpenViewer("A-100", 5, 0, 100);
		Move("OnDepositFunds", "Payment.PaymentAmount", 250, "OnAddDeposit");
		session.Click("OnWithdrawFunds");
		// With no amount entered, the withdrawal shows CheckWithdrawAmount.
		session.Click("OnAddWithdrawal");
		AssertMessage("message: " + Text("CheckWithdrawAmount"));
		session.Post("ddbStatus", "2");
		session.Click("Rule_swpWithdraw");
		Assert.Equal("~/Resources/Escrow/EscrowWithdrawDebitCredit.ascx", session.Active.Filled["uccPayment"]);
		Set("Payment.PaymentAmount", 50);
		session.Click("OnAddWithdrawal");
		Assert.Equal(200m, Get("Escrow.Balance"));
		// Taking 150 from 200 would leave 50, under the minimum of 100, so nothing changes. Only
		// the deposit and the 50 withdrawal are stored.
		Move("OnWithdrawFunds", "Payment.PaymentAmount", 150, "OnAddWithdrawal");
		AssertMessage("message: " + Text("BelowMinimumBalance"));
		Assert.Equal(200, Stored(key).Balance);
		Assert.Equal(2, Transactions);
	}

	[Fact]
	public void AdjustChecksForZeroAndAddsTheSignedAmount() {
		int key = OpenViewer("A-100", 5);
		Move("OnDepositFunds", "Payment.PaymentAmount", 50, "OnAddDeposit");
		session.Click("OnAdjustAccountBalance");
		session.Click("OnAddAdjustment");
		// A zero adjustment is refused; a signed -20 then turns 50 into 30.
		AssertMessage("message: " + Text("CheckForZero"));
		Set("Transaction.TransactionAmount", -20);
		session.Click("OnAddAdjustment");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		Assert.Equal(30, Stored(key).Balance);
	}

	[Fact]
	public void TransferToTheSameHolderListsItsOpenAccountsAndMovesTheMoney() {
		// Holder 5 has A-101 open and A-102, which is closed below; B-200 belongs to holder 6.
		int same = CreateAccount("A-101", 5);
		int closed = CreateAccount("A-102", 5);
		CreateAccount("B-200", 6);
		session.Open(Viewer, closed.ToString());
		session.Click("OnChangeAccountStatus");
		Set("Escrow.AccountStatus", "Closed");
		session.Click("OnUpdateAccount");
		OpenViewer("A-100", 5);
		Move("OnDepositFunds", "Payment.PaymentAmount", 100, "OnAddDeposit");
		session.Click("OnXferSame");
		// Only A-101 is listed: the source account, the closed account and the other holder's
		// account are all left out.
		Assert.Equal(new[] { same }, ((IEscrowAccountCollection)Get("EscrowAccounts")).Cast<IEscrowAccount>().Select(a => a.EscrowAccountKey));
		session.Click("OnAddTransfer");
		AssertMessage("message: " + Text("NoAccountSelected"));
		session.Select("gContacts", same);
		session.Click("OnAddTransfer");
		// The selection is checked first: without a row the transfer shows NoAccountSelected, then
		// with a zero amount it shows CheckZeroForTransferAmount.
		AssertMessage("message: " + Text("CheckZeroForTransferAmount"));
		Set("Transaction.TransactionAmount", 30);
		session.Click("OnAddTransfer");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		// Transferring 30 leaves 70 of the 100 here, and the 30 arrives in A-101.
		Assert.Equal(70m, Get("Escrow.Balance"));
		Assert.Equal(30, Stored(same).Balance);
	}

	[Fact]
	public void TransferToAnotherHolderListsTheOtherHoldersAccounts() {
		int other = CreateAccount("B-200", 6, 20);
		CreateAccount("A-101", 5);
		int key = OpenViewer("A-100", 5);
		Move("OnDepositFunds", "Payment.PaymentAmount", 100, "OnAddDeposit");
		session.Click("OnXferDifferent");
		Assert.Equal("~/Resources/Escrow/EscrowAccountTransferOtherContact.aspx", session.Active.Page.Path);
		// Only holder 6's B-200 is listed, not holder 5's A-101.
		Assert.Equal(new[] { other }, ((IEscrowAccountCollection)Get("EscrowAccounts")).Cast<IEscrowAccount>().Select(a => a.EscrowAccountKey));
		session.Select("gContacts", other);
		Set("Transaction.TransactionAmount", 30);
		session.Click("OnAddTransfer");
		// B-200's maximum is 20, so 30 is refused and 20 goes through.
		AssertMessage("message: " + Text("AboveMaxBalance"));
		Set("Transaction.TransactionAmount", 20);
		session.Click("OnAddTransfer");
		Assert.Equal(80, Stored(key).Balance);
		Assert.Equal(20, Stored(other).Balance);
		var transfer = (EscrowTransaction)session.Store.Table("EscrowTransaction").Values.Last();
		Assert.Equal(key, transfer.EscrowAccountKey);
		// The transfer is stored as one transaction holding both account keys.
		Assert.Equal(other, transfer.OtherAccountKey);
	}

	[Fact]
	public void WithoutAnotherAccountNoTransferWindowOpens() {
		OpenViewer("A-100", 5);
		session.Click("OnXferSame");
		// With no other account in the session, both transfer buttons show CheckContact and the
		// viewer stays active.
		AssertMessage("message: " + Text("CheckContact"));
		session.Click("OnXferDifferent");
		AssertMessage("message: " + Text("CheckContact"));
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
	}

	[Fact]
	public void AClosedAccountOpensNoMovementWindow() {
		// B-200 gives the transfer buttons another holder's account to list, so the refusals below
		// come from A-100 being closed.
		CreateAccount("B-200", 6);
		OpenViewer("A-100", 5);
		session.Click("OnChangeAccountStatus");
		Set("Escrow.AccountStatus", "Closed");
		session.Click("OnUpdateAccount");
		// Each button has its own ClosedAccount text, except that both transfer buttons share
		// Transfers.
		var expected = new[] { "Deposits", "Withdrawals", "Adjustments", "Transfers", "Transfers" };
		var clicks = new[] { "OnDepositFunds", "OnWithdrawFunds", "OnAdjustAccountBalance", "OnXferSame", "OnXferDifferent" };
		for (int i = 0; i < clicks.Length; i++) {
			session.Click(clicks[i]);
			AssertMessage("message: " + Text("ClosedAccount" + expected[i]));
			Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		}
	}
}
