/*
 * Exercises the account applets end to end through the session that Jobs sets up: creating an
 * account and its follow-up choices, waiting for a missing contact, validation on create, changing
 * information and changing status. Each test checks both what the active applet shows and what
 * lands in the store, reading stored records directly by key.
 */
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Xunit;

public class AccountJobTests : Jobs {
	[Fact]
	public void CreateStoresTheAccountAndOffersTheNextSteps() {
		session.Open(Create);
		Assert.Equal("~/Resources/Escrow/CreateEscrowAccount.aspx", session.Active.Page.Path);
		Set("Escrow.AccountNumber", "A-100");
		Set("Escrow.AccountType.Code", "SAV");
		Set("Escrow.MaxBalance", 1000);
		// The contact is picked through the contact applet rather than set as a field, and the
		// saved holder's contact key 5 comes from this pick.
		session.Pick(Contact, 5);
		session.Click("OnSaveAccount");
		Assert.Equal("~/Resources/Escrow/EscrowAccountComplete.aspx", session.Active.Page.Path);
		// The first account saved in a fresh session is expected under key 2.
		Assert.Equal("A-100", Stored(2).AccountNumber);
		Assert.Equal("SAV", Stored(2).AccountType.Code);
		Assert.Equal(1000, Stored(2).MaxBalance);
		Assert.Equal(5, Stored(2).AccountHolder.ContactKey);
		session.Click("OnLaunchInfoViewer");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		session.Close();
		// This click relies on the completion applet being active again after the viewer is
		// closed.
		session.Click("OnDepositFunds");
		Assert.Equal("EscrowAccountDepositApplet", ActiveName);
		session.Close();

		session.Click("OnCreateSameInfoAccount");
		Assert.Equal("~/Resources/Escrow/CreateEscrowAccount.aspx", session.Active.Page.Path);
		// The same-info copy clears the number but keeps holder 5. It replaces the child delegate
		// rather than adding one, so only one is found.
		Assert.Equal("", Get("Escrow.AccountNumber"));
		Assert.Equal(5, Get("Escrow.AccountHolder.ContactKey"));
		Assert.Single(session.Active.ChildDelegates);

		Set("Escrow.AccountNumber", "A-101");
		session.Click("OnSaveAccount");
		// The second save gets the next key, 3, and the copied holder.
		Assert.Equal(5, Stored(3).AccountHolder.ContactKey);
		session.Click("OnCreateNewAccount");
		// A new account resets both keys to 1, unlike the saved keys 2 and 3, and still holds a
		// single child delegate.
		Assert.Equal(1, Get("Escrow.AccountHolder.ContactKey"));
		Assert.Equal(1, Get("Escrow.EscrowAccountKey"));
		Assert.Single(session.Active.ChildDelegates);

		session.Click("OnCloseAccount");
		Assert.Null(session.Active);
	}

	[Fact]
	public void SaveWithoutAContactWaitsAndContinuesOnceOneIsPicked() {
		session.Open(Create);
		Set("Escrow.AccountNumber", "A-100");
		// With no contact picked, the save answers Continue rather than Error and stores nothing.
		// After the pick, session.Continue resumes that same save.
		Assert.Equal(ResultSeverity.Continue, session.Click("OnSaveAccount").Severity);
		Assert.Empty(session.Store.Table("EscrowAccount"));
		session.Pick(Contact, 5);
		session.Continue();
		Assert.Equal("~/Resources/Escrow/EscrowAccountComplete.aspx", session.Active.Page.Path);
		Assert.Equal(5, Stored(2).AccountHolder.ContactKey);
	}

	[Fact]
	public void CreateShowsItsValidationMessagesAndSavesNothing() {
		CreateAccount("A-100", 5);
		session.Open(Create);
		session.Pick(Contact, 5);
		Set("Escrow.AccountNumber", "A-100");
		// A number already stored makes the save answer no data found, not an error, and the
		// AccountExists text appears as a validation message on the number box.
		Assert.True(session.Click("OnSaveAccount").IsNoDataFound);
		AssertMessage("validation ebEscrowAccount: " + Text("AccountExists"));
		Set("Escrow.AccountNumber", "A-101");
		// A maximum of 100 below a minimum of 200 fails on the max-balance box. AssertMessage
		// cleared the earlier message, so this one is new.
		Set("Escrow.MaxBalance", 100);
		Set("Escrow.MinimumBalance", 200);
		session.Click("OnSaveAccount");
		AssertMessage("validation ebMaxBalance: " + Text("MaxBalanceTooLow"));
		// Neither failed save stored anything: only the account from CreateAccount remains, and
		// the create page stays open.
		Assert.Single(session.Store.Table("EscrowAccount"));
		Assert.Equal("~/Resources/Escrow/CreateEscrowAccount.aspx", session.Active.Page.Path);
	}

	[Fact]
	public void ChangeInformationSavesAndRefusesANumberInUse() {
		int key = CreateAccount("A-100", 5);
		CreateAccount("A-200", 6);
		session.Open(Viewer, key.ToString());
		session.Click("OnChangeAccountInfo");
		Assert.Equal("ChangeEscrowAccountInformationApplet", ActiveName);
		Set("Escrow.Description", "Renamed");
		Set("Escrow.AccountNumber", "A-150");
		session.Click("OnSaveAccount");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		Assert.Equal("Renamed", Get("Escrow.Description"));
		Assert.Equal("A-150", Stored(key).AccountNumber);

		session.Click("OnChangeAccountInfo");
		Set("Escrow.AccountNumber", "A-200");
		// Reusing A-200, which the second account holds, still answers success. The change applet
		// stays open with a plain message instead of a validation one, and the stored number keeps
		// A-150.
		Assert.True(session.Click("OnSaveAccount").IsSuccess);
		Assert.Equal("ChangeEscrowAccountInformationApplet", ActiveName);
		AssertMessage("message: " + Text("AccountExists"));
		Assert.Equal("A-150", Stored(key).AccountNumber);
	}

	[Fact]
	public void ChangeStatusStoresTheStatusItsTimeAndTheEmployee() {
		int key = CreateAccount("A-100", 5);
		session.Open(Viewer, key.ToString());
		session.Click("OnChangeAccountStatus");
		// The status drop-down starts at index 0 and shows 1 once Inactive is stored.
		Assert.Equal(0, ((DropDownBox)session.Active.FindControl("ddbStatus")).SelectedIndex);
		Set("Escrow.AccountStatus", "Inactive");
		session.Click("OnUpdateAccount");
		Assert.Equal("EscrowInformationViewerApplet", ActiveName);
		Assert.Equal(Welririx.Resources.EscrowAccountStatus.Inactive, Stored(key).AccountStatus);
		// 7 is the employee ID that the Jobs constructor gives the session user.
		Assert.Equal(7, Stored(key).AccountStatusBy);
		Assert.NotEqual(System.DateTime.MinValue, Stored(key).AccountStatusDateTime);
		session.Click("OnChangeAccountStatus");
		Assert.Equal(1, ((DropDownBox)session.Active.FindControl("ddbStatus")).SelectedIndex);
	}
}
