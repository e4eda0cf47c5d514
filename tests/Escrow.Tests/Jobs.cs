/*
 * Serves as the base for the applet tests. It builds one session with contacts 5 and 6 and
 * employee 7. Its helpers set and read fields of the active applet by path, create an account
 * through the create applet, read stored records by key, and check localized messages.
 */
using System.Linq;
using Welririx.Core;
using Welririx.Core.ServerApplication;
using Welririx.Resources;
using Welririx.UI.Web;
using Xunit;

/// <summary>Drives the applets through the session as the example host does.</summary>
public abstract class Jobs {
	protected const string Create = "Welririx.Resources.Escrow.CreateEscrowAccountApplet";
	protected const string Viewer = "Welririx.Resources.Escrow.EscrowInformationViewerApplet";
	protected const string Contact = "Welririx.Resources.ContactControlApplet";
	protected readonly AppSession session = new AppSession();

	protected Jobs() {
		session.Contacts[5] = new ContactIdentity { LastName = "Smith", FirstName = "Ann" };
		session.Contacts[6] = new ContactIdentity { LastName = "Jones", FirstName = "Bob" };
		session.UserInfo.Employee.EmployeeID = 7;
	}

	/// <summary>
	/// Values go in as text, as a form post would send them, while Get answers the typed value.
	/// </summary>
	protected void Set(string path, object value) { session.Active.SetComponentProperty(path, value.ToString()); }

	protected object Get(string path) { return session.Active.GetComponentProperty(path); }

	protected string ActiveName { get { return session.Active == null ? null : session.Active.GetType().Name; } }

	/// <summary>Creates an account with the create applet and closes it; answers its key.</summary>
	protected int CreateAccount(string number, int contact, decimal max = 0, decimal min = 0) {
		session.Open(Create);
		Set("Escrow.AccountNumber", number);
		Set("Escrow.MaxBalance", max);
		Set("Escrow.MinimumBalance", min);
		session.Pick(Contact, contact);
		Assert.True(session.Click("OnSaveAccount").IsSuccess);
		int key = (int)Get("Escrow.EscrowAccountKey");
		session.Close();
		return key;
	}

	protected EscrowAccount Stored(int key) { return (EscrowAccount)session.Store.Table("EscrowAccount")[key]; }

	/// <summary>
	/// Fails the test when the key is missing, so no message is compared with an empty text.
	/// </summary>
	protected static string Text(string key) {
		string text = "";
		Assert.True(Strings.LoadLocalString(ref text, key));
		return text;
	}

	/// <summary>
	/// Clearing after each match means later checks see only newer messages.
	/// </summary>
	protected void AssertMessage(string message) {
		Assert.Contains(message, session.Messages);
		session.Messages.Clear();
	}
}
