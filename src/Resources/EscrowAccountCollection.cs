/*
 * Holds the escrow accounts found by a store query. Load replaces the list with copies of the rows
 * that match the given operatives and returns NoDataFound when none match. Remove only drops an
 * item from this list.
 */
namespace Welririx.Resources {
	using System.Collections;
	using System.Collections.Generic;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;

	/// <summary>The escrow accounts that match a search: loaded copies, not the stored rows.</summary>
	public class EscrowAccountCollection : BusinessComponent, IEscrowAccountCollection {
		private readonly List<IEscrowAccount> accounts = new List<IEscrowAccount>();

		public Result Load(DBOperativeCollection operatives) {
			accounts.Clear();
			foreach (EscrowAccount row in Session.Store.Select(EscrowAccount.TABLE, operatives)) {
				accounts.Add(row.Copy());
			}
			return accounts.Count > 0 ? Result.Success : Result.NoDataFound;
		}

		public void Remove(IEscrowAccount account) {
			// List.Remove drops the first item equal to the argument and does nothing when none
			// matches.
			accounts.Remove(account);
		}

		public IEnumerator GetEnumerator() {
			return accounts.GetEnumerator();
		}
	}
}
