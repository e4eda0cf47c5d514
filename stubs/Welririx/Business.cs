// Stand-in for the maker's Welririx framework: business components, the signed-in user, code values.
namespace Welririx.Core.Business {
	using Welririx.Core.AccessControl;
	using Welririx.UI.Web;

	/// <summary>A component made by NewComponent: it gets the session (signed-in user, data store).</summary>
	public abstract class BusinessComponent {
		public AppSession Session;
		public UserInfo UserInfo { get { return Session.UserInfo; } }
	}
}

namespace Welririx.Core.AccessControl {
	public class UserInfo {
		public UserInfo() { Employee = new Employee(); }
		public Employee Employee { get; private set; }
	}

	public class Employee {
		public int EmployeeID { get; set; }
	}
}

namespace Welririx.Core.Types {
	/// <summary>A value of a code table, such as an account type.</summary>
	public class CodeValue {
		public CodeValue() { Code = ""; }
		public string Code { get; set; }
	}
}
