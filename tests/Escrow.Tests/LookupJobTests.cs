/*
 * Tests the finding applets: the information viewer's tabs and views, the browser, the lookup
 * search and its criteria, deleting from the lookup grid, and the popup's search. Search posts
 * form fields and clicks search. Posted fields stay set, so each call clears criteria it no longer
 * wants by posting an empty value.
 */
using System.Linq;
using Welririx.Resources;
using Xunit;

public class LookupJobTests : Jobs {
	private const string Lookup = "Welririx.Resources.Escrow.LookupEscrowAccountsApplet";

	private string[] Listed() {
		var accounts = (IEscrowAccountCollection)Get("EscrowAccounts");
		return accounts.Cast<IEscrowAccount>().Select(a => a.AccountNumber).ToArray();
	}

	/// <summary>
	/// Each post is a "field=value" pair; the part after the equals sign is the posted value.
	/// </summary>
	private string[] Search(params string[] posts) {
		foreach (string post in posts) {
			session.Post(post.Split('=')[0], post.Split('=')[1]);
		}
		session.Click("OnSearch");
		return Listed();
	}

	/// <summary>
	/// Leaves the account with one deposit of 5, so it has a transaction, and answers the same key
	/// for chaining.
	/// </summary>
	private int Deposited(int key) {
		session.Open(Viewer, key.ToString());
		session.Click("OnDepositFunds");
		Set("Payment.PaymentAmount", 5);
		session.Click("OnAddDeposit");
		session.Close();
		return key;
	}

	[Fact]
	public void TheViewerFillsItsTabsAndSwapsTheTransactionViews() {
		int key = CreateAccount("A-100", 5);
		session.Open(Viewer, key.ToString());
		Assert.Equal("~/Resources/Escrow/EscrowInformationViewer.aspx", session.Active.Page.Path);
		Assert.Equal("~/Resources/Escrow/EscrowInformationViewerSwap.ascx", session.Active.Filled["uccInformationSwap"]);
		// The rule click names the tab that gets filled.
		session.Click("Rule_swpStatus", "tpgApplCDR");
		Assert.Equal("~/Resources/Escrow/EscrowInformationViewerStatus.ascx", session.Active.Filled["tpgApplCDR"]);
		Assert.Equal("~/Resources/Escrow/EscrowAccountTransactionsTxt.ascx", session.Active.Filled["uccTransactions"]);
		session.Click("OnReviewAllTransactions");
		Assert.Equal("~/Resources/Escrow/EscrowAccountTransactionGrid.ascx", session.Active.Filled["uccTransactions"]);
		session.Click("OnReturnFromXfer");
		Assert.Equal("~/Resources/Escrow/EscrowAccountTransactionsTxt.ascx", session.Active.Filled["uccTransactions"]);
		session.Click("Rule_swpMaintenance", "tpModelHome");
		Assert.Equal("~/Resources/Escrow/EscrowInformationViewerMaint.ascx", session.Active.Filled["tpModelHome"]);
		session.Close();
		// Opening the viewer on key 9, which no account has, answers no data found and leaves no
		// applet open.
		Assert.True(session.Open(Viewer, "9").IsNoDataFound);
		Assert.Null(session.Active);
	}

	[Fact]
	public void TheBrowserShowsTheAccountAndOpensItsViewer() {
		int key = CreateAccount("A-100", 5);
		session.Open("Welririx.Resources.Escrow.EscrowAccountBrowserApplet", key.ToString());
		Assert.Equal("~/Resources/Escrow/EscrowAccountBrowserPage.ascx", session.Active.Filled["uccBrowserDetail"]);
		Assert.Equal("A-100", Get("Escrow.AccountNumber"));
		session.Click("OnViewAccount");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		Assert.Equal(key, Get("Escrow.EscrowAccountKey"));
	}

	[Fact]
	public void LookUpAsksForCriteriaAndNarrowsByEach() {
		// A-100 is Smith's, open and without transactions. B-200 is Jones's, with one deposit, and
		// is made Inactive, so its status date is set.
		CreateAccount("A-100", 5);
		int jones = Deposited(CreateAccount("B-200", 6));
		session.Open(Viewer, jones.ToString());
		session.Click("OnChangeAccountStatus");
		Set("Escrow.AccountStatus", "Inactive");
		session.Click("OnUpdateAccount");
		session.Close();
		session.Open(Lookup);
		session.Click("OnSearch");
		// Searching with no criterion shows the FillSearchCriteria text on the criteria group.
		AssertMessage("validation gbSearchCriteria: " + Text("FillSearchCriteria"));
		Assert.Equal(new[] { "A-100" }, Search("ebLastName=sm%"));
		Assert.Equal(new[] { "B-200" }, Search("ebLastName=", "ebEscrowAccount=B-200"));
		// Status 0 lists both the open and the inactive account, while status 1 keeps only the
		// open A-100.
		Assert.Equal(new[] { "A-100", "B-200" }, Search("ebEscrowAccount=", "ebFirstName=%", "ddbStatus=0"));
		Assert.Equal(new[] { "A-100" }, Search("ddbStatus=1"));
		// Only A-100, whose status date was never set, passes a from-date in 2100.
		Assert.Equal(new[] { "A-100" }, Search("ddbStatus=0", "srFromStatusDate=2100-01-01"));
		// A-100 has no transaction and passes, while B-200's deposit lies after the upper bound.
		Assert.Equal(new[] { "A-100" }, Search("srFromStatusDate=", "srToTransactionDate=2000-01-01"));
		Assert.Equal(new[] { "A-100", "B-200" }, Search("srFromTransactionDate=2000-01-01", "srToTransactionDate=2100-01-01"));
		// Every search above had criteria, so no message remains.
		Assert.Empty(session.Messages);
	}

	[Fact]
	public void DeleteRemovesAnUnusedAccountAndKeepsOneInUse() {
		int unused = CreateAccount("A-100", 5);
		int used = Deposited(CreateAccount("B-200", 6));
		session.Open(Lookup);
		Search("ebFirstName=%");
		// Delete with no grid row selected shows SelectEntry.
		session.Click("OnDeleteAccount");
		AssertMessage("message: " + Text("SelectEntry"));
		session.Select("gdSearch", used);
		session.Click("OnDeleteAccount");
		// The in-use message carries the account number in its placeholder, and the list stays as
		// it was.
		AssertMessage("message: " + string.Format(Text("EscrowDeleteInUse"), "B-200"));
		Assert.Equal(new[] { "A-100", "B-200" }, Listed());
		session.Select("gdSearch", unused);
		session.Click("OnDeleteAccount");
		Assert.Equal(new[] { "B-200" }, Listed());
		Assert.Equal(new[] { used }, session.Store.Table("EscrowAccount").Keys.ToArray());
	}

	[Fact]
	public void ThePopupSearchesOpenAccountsOnly() {
		CreateAccount("A-100", 5);
		CreateAccount("A-101", 5);
		int closed = CreateAccount("B-200", 6);
		session.Open(Viewer, closed.ToString());
		session.Click("OnChangeAccountStatus");
		Set("Escrow.AccountStatus", "Inactive");
		session.Click("OnUpdateAccount");
		session.Close();
		session.Open("Welririx.Resources.Escrow.EscrowAccountsPopupApplet");
		// B-200 is inactive, so an empty number lists only the two open accounts; "%1" then keeps
		// the number ending in 1.
		Assert.Equal(new[] { "A-100", "A-101" }, Search("EscrowAccount.AccountNumber="));
		Assert.Equal(new[] { "A-101" }, Search("EscrowAccount.AccountNumber=%1"));
	}
}
