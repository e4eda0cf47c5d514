// Stand-in for the maker's Contact module: contacts kept in the session, the account holder that points at
// one, and the contact control applet embedded in the module's pages.
namespace Welririx.Resources {
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI.Web;

	public class ContactIdentity {
		public ContactIdentity() {
			LastName = "";
			FirstName = "";
		}
		public string LastName { get; set; }
		public string FirstName { get; set; }
	}

	/// <summary>A holder: a contact's key, and the names of that contact.</summary>
	public class ContactHolder : IKeyed {
		private readonly AppSession session;
		private int key = 1;

		public ContactHolder(AppSession session) {
			this.session = session;
			Identity = new ContactIdentity();
		}

		public int ContactKey {
			get { return key; }
			set {
				key = value;
				ContactIdentity contact;
				Identity = session.Contacts.TryGetValue(value, out contact)
					? new ContactIdentity { LastName = contact.LastName, FirstName = contact.FirstName }
					: new ContactIdentity();
			}
		}

		public ContactIdentity Identity { get; set; }

		int IKeyed.Key { get { return key; } }
	}

	public class ContactControlApplet : VisualApplet {
		public ContactControlApplet() { PrimaryKey = 1; }

		public int PrimaryKey { get; set; }

		public Result LoadPrimaryKey(object key) {
			PrimaryKey = Converter.CastToInt(key);
			return Result.Success;
		}

		/// <summary>Without a contact (key 1 or less) the parent continues once the user picks one.</summary>
		public override Result ValidateControl() {
			return PrimaryKey > 1 ? Result.Success : new Result(ResultSeverity.Continue, 0, "Choose a contact");
		}
	}
}
