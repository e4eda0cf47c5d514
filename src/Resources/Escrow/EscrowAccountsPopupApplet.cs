/*
 * Provides a search popup for escrow accounts in which every search is limited to open accounts.
 * The constructor sets the localized default title, and InitView() opens the popup user control
 * non-modally. PerformSearch adjusts the criteria before handing them to the base search. An
 * initial account number can be held in applet state, and it is cleared along with the base state.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Search;

namespace Welririx.Resources.Escrow
{
	public class EscrowAccountsPopupApplet:SearchApplet
	{
	    public EscrowAccountsPopupApplet()
		{
			string Result="";
            Welririx.Core.ServerApplication.Strings.LoadLocalString(ref Result,"EscrowAccountsPopupApplet_EscrowAccountsPopup");
			DefaultTitle = Result;
		}

		

		public override Result InitView()
		{
			return InitView(	false ,
								PagePath + "/EscrowAccountsPopup.ascx");
		}

		/// <summary>
		/// Passes null as the second argument, whereas InitView() passes the popup control's path.
		/// </summary>
		public Result InitView( bool modal)
		{
			return InitView(	modal ,
								null);
		}

        protected string InitialAccountNumber
        {
            get
            {
                string r = "";
                // Returns an empty string when the state value is missing or is not a string.
                if (GetStateValue("InitialAccountNumber") != null && GetStateValue("InitialAccountNumber") is string)
                    r = (string)GetStateValue("InitialAccountNumber");
                return r;
            }
            set 
            {
                SaveStateValue("InitialAccountNumber", value);
            }
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("InitialAccountNumber");
        }

        protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute)
        {
            Result r = Result.Success;

            // Null criteria become an empty set, and a first criterion whose value is an empty
            // string is removed so that a blank first field does not filter; an Open status
            // criterion is then added in every case.
            if (wheres == null)
                wheres = new DBOperativeCollection();
            else if (wheres.Count > 0 && wheres[0].Value != null && wheres[0].Value.ToString().Length == 0)
                wheres.RemoveAt(0);

            // Added the Account Status to the filter based on the Open Withdraw selection on the escrow applet
            wheres.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatus", ComparisonOperator.Equal, EscrowAccountStatus.Open));
            

            // Perform search
            if (wheres != null)
                r = base.PerformSearch(wheres, substitute);

            return r;
        }

	}
}
