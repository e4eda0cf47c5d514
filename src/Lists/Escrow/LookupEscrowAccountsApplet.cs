/*
 * Drives a lookup screen for escrow accounts. InitView registers a single account component and an
 * account collection under fixed IDs and opens the lookup page. OnSearch copies the search fields
 * into that single account, which then serves as the criteria holder, and refuses to search when
 * every field is blank. LoadGrid turns those criteria into database filter terms, loads the
 * collection and refreshes the grid. OnDeleteAccount matches the grid's selected row keys against
 * the loaded collection, deletes each match and removes it from the collection.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
namespace Welririx.Resources.Escrow {
  public class LookupEscrowAccountsApplet : VisualApplet {
    private const string EscrowAccount = "EscrowAccount";
    private const string EscrowAccounts = "EscrowAccounts";
    private const string EscrowAccountMoniker = "Welririx.Resources.EscrowAccount";
    private const string EscrowAccountCollectionMoniker = "Welririx.Resources.EscrowAccountCollection";
    private const string appMoniker = "Welririx.Resources.Escrow.LookupEscrowAccountsApplet";
    /// <summary>
    /// Both messages are loaded from local strings when the applet is constructed, so they are in
    /// place before any event handler runs.
    /// </summary>
    private string NOSELECTIONERROR = SelectEntryFromGrid();
    private string FILLSEARCHCRITERIAMSG = SearchCriteria();
    public static string SearchCriteria()
    {
      string Display_Message = "";
      Strings.LoadLocalString(ref Display_Message, "FillSearchCriteria");
      return Display_Message;
    }
    public static string SelectEntryFromGrid()
    {
      string Display_Message = "";
      Strings.LoadLocalString(ref Display_Message, "SelectEntry");
      return Display_Message;
    }
    /// <summary>
    /// Also removes this instance's popup-source session entry, so it does not outlive the view.
    /// </summary>
    protected override void CleanUpStateSettings() {
      base.CleanUpStateSettings();
      this.VContext.Session.Remove(this.SessionPopupSource);
    }
    /// <summary>
    /// The session key is built from the view's instance ID, so each open lookup instance uses its
    /// own entry.
    /// </summary>
    protected string SessionPopupSource {
      get {
        return this.VContext.InstanceId + "_SOURCE";
      }
    }
    public override Result InitView() {
      Result result = Result.Success;
      // Both components are added to CompList only when both were created. Later handlers look
      // them up by ID and do nothing when the lookup returns null.
      IEscrowAccount EscrowAccount = 
        (IEscrowAccount)this.NewComponent(LookupEscrowAccountsApplet.EscrowAccountMoniker);
      IEscrowAccountCollection EscrowAccountList = 
        (IEscrowAccountCollection)this.NewComponent(LookupEscrowAccountsApplet.EscrowAccountCollectionMoniker);
      if((EscrowAccount != null) && (EscrowAccountList != null)){
        this.CompList.Add(EscrowAccount, LookupEscrowAccountsApplet.EscrowAccount);
        this.CompList.Add(EscrowAccountList, LookupEscrowAccountsApplet.EscrowAccounts);
      }
      result = this.SetViewPage(this.PagePath + "/" + "LookupEscrowAccounts.aspx", true);
      return result;
    }
    protected override Result InitialLoad() {
      Result result = Result.Success;
      return result;
    }
    public Result OnCloseForm() {
      Result result = Result.Success;
      CloseView();
      return result;
    }
    /// <summary>
    /// Returns Success even when the search is rejected or an exception is shown in the error box.
    /// A non-success result can only come from LoadGrid.
    /// </summary>
    public Result OnSearch() {
      Result result = Result.Success;
      IEscrowAccount escrowAccount = (IEscrowAccount)this.CompList.GetByID(LookupEscrowAccountsApplet.EscrowAccount);
      if(escrowAccount != null) {
        try {
          // The date ranges are not stored on the account. LoadGrid reads these same controls
          // again and parses them itself.
          string fromTransactionDate = this.GetControlValueContaining("srFromTransactionDate").ToString();
          string toTransactionDate = this.GetControlValueContaining("srToTransactionDate").ToString();
          string fromStatusDate = this.GetControlValueContaining("srFromStatusDate").ToString();
          string toStatusDate = this.GetControlValueContaining("srToStatusDate").ToString();
          // A non-numeric status value makes Int32.Parse throw, which ends up in the catch below.
          escrowAccount.AccountStatus = (EscrowAccountStatus) Int32.Parse(this.GetControlValueContaining("ddbStatus").ToString());
          escrowAccount.AccountNumber = this.GetControlValueContaining("ebEscrowAccount").ToString();
          escrowAccount.AccountType.Code = this.GetControlValueContaining("ebAccountType").ToString();
          escrowAccount.AccountHolder.Identity.LastName = this.GetControlValueContaining("ebLastName").ToString();
          escrowAccount.AccountHolder.Identity.FirstName = this.GetControlValueContaining("ebFirstName").ToString();
          // Searching is allowed once any one text field is non-empty or any date differs from
          // DateTime.MinValue's string form. Otherwise, a validation message is attached to the
          // criteria group and the grid is left unchanged.
          if ( (escrowAccount.AccountNumber == "") 
            && (escrowAccount.AccountType.Code == "")
            && (escrowAccount.AccountHolder.Identity.LastName == "")
            && (escrowAccount.AccountHolder.Identity.FirstName == "")
            && (fromTransactionDate == DateTime.MinValue.ToString())
            && (toTransactionDate == DateTime.MinValue.ToString())
            && (fromStatusDate == DateTime.MinValue.ToString())
            && (toStatusDate == DateTime.MinValue.ToString())) {
            Page.AddCommand(new CmdSetValidationMsg("gbSearchCriteria", FILLSEARCHCRITERIAMSG));
          }
          else {
            result = LoadGrid(escrowAccount);
          }
        } 
        catch (Exception ex) {
          this.OpenErrorBox(ex);
        }
      }
      return result;
    }
    /// <summary>
    /// Deletion has three passes: collect the key of each selected row, pick out the matching
    /// loaded accounts, then delete them in order. The pass stops at the first failed delete.
    /// </summary>
    public Result OnDeleteAccount() {
      Result result = Result.Success;
      string accountNumber="";
      GridState grid = (GridState)this.GetControlValueContaining("gdSearch");
      if(grid != null) {
        // With no rows selected, a message box is shown and the result stays Success.
        if(grid.SelectedRows.Count == 0) {
          this.OpenMessageBox(NOSELECTIONERROR);
        }
        else {
          try {
            IEscrowAccountCollection escrowAccounts = (IEscrowAccountCollection)this.CompList.GetByID(LookupEscrowAccountsApplet.EscrowAccounts);
            if(escrowAccounts != null) {
              // Both arrays are sized to the selection count. Slots for selected keys that match
              // no loaded account stay null and are skipped later.
              IEscrowAccount[] escrowAccountsToDelete = new IEscrowAccount[grid.SelectedRows.Count];
              int[] rowKeys = new int[grid.SelectedRows.Count];
              int count = 0;
              int deleteIndex = 0;
              if((escrowAccountsToDelete!=null) && (rowKeys!= null)) {
                foreach(GridState.GridRow row in grid.SelectedRows) {
                  rowKeys[count] = (int)row.Cells["gcAccountKey"].Value;
                  count++;
                } 
              }
              // Example: selected keys [7, 12] with loaded accounts keyed 3, 7 and 12 give
              // escrowAccountsToDelete = [account 7, account 12]. The break stops after the first
              // matching key for an account.
              foreach(IEscrowAccount account in escrowAccounts) {
                count = 0;
                for(count = 0; count<rowKeys.Length; count++) {
                  if(rowKeys[count] == account.EscrowAccountKey) {
                    escrowAccountsToDelete[deleteIndex] = account;
                    deleteIndex++;
                    break;
                  }
                }
              }
              deleteIndex=0;
              for(;deleteIndex<escrowAccountsToDelete.Length;deleteIndex++) {
                if(escrowAccountsToDelete[deleteIndex] != null) { 
                  // accountNumber is captured before the delete. After a failure-triggered break
                  // it still names the account whose delete failed, and the message below uses it.
                  accountNumber = escrowAccountsToDelete[deleteIndex].AccountNumber;
                  result = escrowAccountsToDelete[deleteIndex].DeleteEscrowAccount();
                  if (!result.IsSuccess) {    // bail out on a failure
                    break;
                  }
                  // An account is removed from the collection only after its delete succeeds. On
                  // failure, it and any later accounts stay loaded and visible after the refresh.
                  escrowAccounts.Remove(escrowAccountsToDelete[deleteIndex]);
                }
              }
              // Refreshes even when a delete failed, so the grid shows the collection as it now
              // stands.
              grid.Refresh(true);
            }
          }
          catch(Exception ex) {
            this.OpenErrorBox(ex);
            // An exception is reported through the error box and then treated as success, so no
            // failure result reaches the caller.
            result = Result.Success;
          }
        }
      }
      // When the last result carries this code, the local "EscrowDeleteInUse" message is formatted
      // with accountNumber and shown. The result is then reset to Success.
      if(result.Code == 0x178C) {
        string fmt = "";
        string msg = "";
        Strings.LoadLocalString(ref msg, "EscrowDeleteInUse");
        fmt = String.Format(msg, accountNumber);
        this.OpenMessageBox(fmt);
        result = Result.Success;
      }
      return result;
    }
    /// <summary>
    /// Builds one filter term for each criterion the user filled in, then loads the collection with
    /// them. An empty criterion adds no term, so it places no restriction.
    /// </summary>
    private Result LoadGrid(IEscrowAccount account) {
      Result result = Result.Success;
      IEscrowAccountCollection escrowAccounts = (IEscrowAccountCollection)this.CompList.GetByID(LookupEscrowAccountsApplet.EscrowAccounts);
      if(escrowAccounts != null) {
        // DateTime.MinValue marks a date left blank. Only non-empty text is parsed, and text that
        // cannot be parsed throws to OnSearch's catch.
        DateTime fromTransDate = System.DateTime.MinValue;
        DateTime toTransDate = System.DateTime.MinValue;
        DateTime fromStatDate = System.DateTime.MinValue;
        DateTime toStatDate = System.DateTime.MinValue;
        string tran = this.GetControlValueContaining("srFromTransactionDate").ToString();
        if(tran.Length > 0) {
          fromTransDate = System.DateTime.Parse(tran);
        }
        tran = this.GetControlValueContaining("srToTransactionDate").ToString();
        if(tran.Length > 0) {
          toTransDate = System.DateTime.Parse(tran);
        }
        tran = this.GetControlValueContaining("srFromStatusDate").ToString();
        if(tran.Length > 0) {
          fromStatDate = System.DateTime.Parse(tran);
        }
        tran = this.GetControlValueContaining("srToStatusDate").ToString();
        if(tran.Length > 0) {
          toStatDate = System.DateTime.Parse(tran);
        }

        DBOperativeCollection operatives = new DBOperativeCollection();
        
        // Resources, EscrowAccount.AccountNumber, LIKE, Sample%
        //
        if ( account.AccountNumber.Length > 0 ) {
          if(account.AccountNumber.IndexOf("%")!=-1) {
            string accountNumberEntered = account.AccountNumber;
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountNumber", ComparisonOperator.Like, accountNumberEntered));
          }
          else {
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountNumber", ComparisonOperator.Equal, account.AccountNumber));
          }
        }
        //
        // Resources, EscrowAccount.AccountType.Code, EQ, SSSSS
        // 
        if ( account.AccountType.Code.Length > 0 ) {
          operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountType.Code", ComparisonOperator.Equal, account.AccountType.Code));
        }
        //
        // Context,   Resources, EscrowAccount.AccountHolder.Identity.LastName, LIKE, CCCCCC%
        //
        if ( account.AccountHolder.Identity.LastName.Length > 0 ) {
          if(account.AccountHolder.Identity.LastName.IndexOf("%")!=-1) {
            string lastNameEntered = account.AccountHolder.Identity.LastName;
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountHolder.Identity.LastName", ComparisonOperator.Like, lastNameEntered));
          }
          else {
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountHolder.Identity.LastName", ComparisonOperator.Equal, account.AccountHolder.Identity.LastName));
          }
        }
        //
        // Context, Resources, EscrowAccount.AccountHolder.Identity.FirstName, LIKE, BBBB%
        // 
        if ( account.AccountHolder.Identity.FirstName.Length > 0 ) {
          if(account.AccountHolder.Identity.FirstName.IndexOf("%")!=-1) {
            string firstNameEntered = account.AccountHolder.Identity.FirstName;
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountHolder.Identity.FirstName", ComparisonOperator.Like, firstNameEntered));
          }
          else {
            operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountHolder.Identity.FirstName", ComparisonOperator.Equal, account.AccountHolder.Identity.FirstName));
          }
        }

        //
        // Context,   Resources, EscrowAccount.AccountStatus, EQ, 1
        //
        if( account.AccountStatus != EscrowAccountStatus.All) {
           operatives.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatus", ComparisonOperator.Equal, account.AccountStatus));
        }

        //
        // other operatives
        //
        if (fromStatDate!= System.DateTime.MinValue) {
          DBOperativeCollection innerOps = new DBOperativeCollection();
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatusDateTime", ComparisonOperator.IsNull, "null"));
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatusDateTime", ComparisonOperator.GreaterThanOrEqual, fromStatDate));
          operatives.Add(new IDOpNestCollection(innerOps, Concatinator.Or, Concatinator.And));
        }

        // Upper bound on the status date, built the same way with LessThanOrEqual. Together with a
        // lower bound it forms an inclusive range that still admits null dates.
        if (toStatDate!= System.DateTime.MinValue) {
          DBOperativeCollection innerOps = new DBOperativeCollection();
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatusDateTime", ComparisonOperator.IsNull, "null"));
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.AccountStatusDateTime", ComparisonOperator.LessThanOrEqual, toStatDate));
          operatives.Add(new IDOpNestCollection(innerOps, Concatinator.Or, Concatinator.And));
        }
        // Lower bound on the last transaction date, using the same null-or-compare grouping as the
        // status date.
        if (fromTransDate!= System.DateTime.MinValue) {
          DBOperativeCollection innerOps = new DBOperativeCollection();
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.LastTransactionDateTime", ComparisonOperator.IsNull, "null"));
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.LastTransactionDateTime", ComparisonOperator.GreaterThanOrEqual, fromTransDate));
          operatives.Add(new IDOpNestCollection(innerOps, Concatinator.Or, Concatinator.And));
        }
        // Upper bound on the last transaction date. Both transaction bounds act independently of
        // the status-date bounds.
        if (toTransDate!= System.DateTime.MinValue) {
          DBOperativeCollection innerOps = new DBOperativeCollection();
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.LastTransactionDateTime", ComparisonOperator.IsNull, "null"));
          innerOps.Add(new IDOperativeByCommonID("Resources", "EscrowAccount.LastTransactionDateTime", ComparisonOperator.LessThanOrEqual, toTransDate));
          operatives.Add(new IDOpNestCollection(innerOps, Concatinator.Or, Concatinator.And));
        }
        // The collection reloads from the assembled terms. Its Result is returned whether or not
        // the grid control is found.
        result = escrowAccounts.Load(operatives);
        GridState grid = (GridState)this.GetControlValueContaining("gdSearch");
        if(grid != null) {
          // The grid is refreshed only when its control state is present. Without it, the
          // collection is still loaded but nothing is redrawn.
          grid.Refresh(true);
        }
      }
      return result;
    }
  }
}
