/*
 * Shows E-mail Service Provider IP addresses joined to their provider, with reputation link and
 * score columns beside each address. Developers on a primary database where IsLicense is set get
 * editable link columns, the HideWhenNotInternal column and an unfiltered row set; everyone else
 * sees plain text columns and only rows whose HideWhenNotInternal is 0. UpdateVirtualColumns walks
 * the loaded rows to fill the reputation columns behind a cancellable progress bar. The two
 * OnClick handlers open an external lookup page for the IP address of the table's current record.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
  /// <summary>
  /// User control presents a list of E-mail Service Provider IP Addresses.
  /// </summary>
  [System.ComponentModel.DesignerCategory("")]
  public class TrlDesk_List_ESPIPAddress : TrlDesk_Panel_List
  {
    /// <summary>
    /// Table object for the IP address rows; it is also handed to the base list as sqltable, so the
    /// base class builds its queries and grid rows through it.
    /// </summary>
    private TrlCore_SqlTable_EspIPAddress sqlespipaddress { get; set; }
    public TrlDesk_List_ESPIPAddress(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {

      #region Initialize/Customize Objects

      // Only developers get editing; for anyone else AllowEdit keeps the base class value.
      if (context.global.Developer) AllowEdit = true;
      this.LoadDataGridAtStartup_AutoSetLogic = false;
      // The grid is not filled when the panel opens, so a load must be requested before any rows
      // or virtual columns appear.
      this.LoadDataGridAtStartup = false;
      sqlespipaddress = new TrlCore_SqlTable_EspIPAddress(context);
      // The ESP join must exist before SetHeading and SetSqlSelect run, because both use the
      // joined sqlesp.EspId and sqlesp.EspName columns.
      sqlespipaddress.Join_ESP();

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlespipaddress;
      
      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "ESP IP List";
      LaunchProgressMessage = "Preparing ESP IP list...";

      #endregion
    }
    /// <summary>
    /// Same setup as the constructor above, but with no creating form; Launch uses the other
    /// constructor.
    /// </summary>
    public TrlDesk_List_ESPIPAddress(TrlCore_Context context) : base(context)
    {

      #region Initialize/Customize Objects

      if (context.global.Developer) AllowEdit = true;
      this.LoadDataGridAtStartup_AutoSetLogic = false;
      this.LoadDataGridAtStartup = false;
      sqlespipaddress = new TrlCore_SqlTable_EspIPAddress(context);
      sqlespipaddress.Join_ESP();

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlespipaddress;

      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "ESP IP List";
      LaunchProgressMessage = "Preparing ESP IP list...";

      #endregion
    }


    /// <summary>
    /// Action to open a new row
    /// </summary>
    public override void ActionOpenNew()
    {
      TrlDesk_Card_ESPIPAddress forminstance = new TrlDesk_Card_ESPIPAddress(context, this);
      forminstance.RecordID = 0;
      forminstance.LaunchAsModalDialog();
      forminstance.FreeResources();
    }


    /// <summary>
    /// Launch the panel as a window inside the container form
    /// </summary>
    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Panel_List forminstance;

      //Prepare object
      forminstance = new TrlDesk_List_ESPIPAddress(context, (ExtDesk_Form)sender);
      forminstance.LaunchAsMDIForm(true);
    }

    /// <summary>
    /// Wired to the Reputation Authority link column in SetHeading. The address comes from the IP
    /// address text of the table's current record, and Process.Start opens the built address with
    /// the system's default handler.
    /// </summary>
    public void OnClick_ReputationAuthority(int intRow, int intId)
    {
      string s;
      string strLink;
      string strIPAddress;

      strIPAddress = sqlespipaddress.IPAddress.Text;
      strLink = "http://www.reputationauthority.org/lookup.php?ip=" + strIPAddress;
      s = strLink;
      Process.Start(s);
    }
    /// <summary>
    /// Same steps as OnClick_ReputationAuthority, but it opens the Return Path lookup page for the
    /// current record's IP address.
    /// </summary>
    public void OnClick_ReturnPath(int intRow, int intId)
    {
      string s;
      string strLink;
      string strIPAddress;

      strIPAddress = sqlespipaddress.IPAddress.Text;
      strLink = "https://www.senderscore.org/lookup.php?lookup=" + strIPAddress;
      s = strLink;
      Process.Start(s);
    }
    
    /// <summary>
    /// Callback to prepare the non-database-aware controls on the Panel
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="layout"></param>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SetWindowTitle("E-mail Service Provider IP Addresses");
    }


    /// <summary>
    /// Callback to prepare the 'Edit' drop down button
    /// </summary>
    /// <param name="menuedit"></param>
    /// <param name="menueditinternalsi"></param>
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }


    /// <summary>
    /// Callback to prepare the 'File' drop down button
    /// </summary>
    /// <param name="menufile"></param>
    /// <param name="menufileinternalsi"></param>
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }


    /// <summary>
    /// Set the grid caption
    /// </summary>
    public override void SetGridCaption()
    {
      DataGridUnit.CaptionText = "E-mail Service Provider IP Addresses";
    }


    /// <summary>
    /// Set the columns into the unitilities object
    /// </summary>
    public override void SetHeading()
    {
      // Set to true only when the user is a developer and the primary database has IsLicense set;
      // if either check fails, the plain layout is used.
      bool blnShowChecks = false;

      //Initialize Object
      this.Text = "ESP IP Addresses";

      #region Database Columns

      DeleteAllColumns();
      
      if (context.global.Developer)
      {
        if (context.global.sqldatabasePrimary.IsLicense)
        {
          blnShowChecks = true;
        }
      }

      CreateIncludeColumn();

      // In the developer layout the ID and name columns become links and the HideWhenNotInternal
      // checkbox column is added; the plain layout shows them as text and leaves the checkbox
      // column out.
      if (blnShowChecks)
      {
        CreateLinkColumn(sqlespipaddress.EspIPAddressId, "ESP IP Addr ID", 50);
        CreateTextBoxColumn(sqlespipaddress.sqlesp.EspId, "ESP ID", 0);
        CreateLinkColumn(sqlespipaddress.sqlesp.EspName, "ESP Name", 180);
        CreateCheckBoxColumn(sqlespipaddress.HideWhenNotInternal, "Hide When Not Internal", 50);
      }
      else
      {
        CreateTextBoxColumn(sqlespipaddress.EspIPAddressId, "ESP IP Addr ID", 50);
        CreateTextBoxColumn(sqlespipaddress.sqlesp.EspId, "ESP ID", 0);
        CreateTextBoxColumn(sqlespipaddress.sqlesp.EspName, "ESP Name", 180);
      }

      CreateTextBoxColumn(sqlespipaddress.IPAddress, "IP Address", 100);

      // Clicking this cell calls OnClick_ReturnPath, with EspIPAddressId given as the key column
      // for the row.
      CreateLinkColumn(sqlespipaddress.ReturnPath_Link, "Return Path", 100, OnClick_ReturnPath, sqlespipaddress.EspIPAddressId);
      CreateTextBoxColumn(sqlespipaddress.ReturnPath_Score, "Return Path Score", 50);

      CreateLinkColumn(sqlespipaddress.ReputationAuthority_Link, "Reputation Authority", 100, OnClick_ReputationAuthority, sqlespipaddress.EspIPAddressId);
      CreateTextBoxColumn(sqlespipaddress.ReputationAuthority_Score, "Reputation Authority Score", 50);

      #endregion
    }


    /// <summary>
    /// Set the select statement on the sql object
    /// </summary>
    public override void SetSqlSelect()
    {
      // Every column that SetHeading can bind is selected here. HideWhenNotInternal is selected
      // even when the plain layout does not show it.
      SelectClear();
      SelectColumn(sqlespipaddress.Include);
      SelectColumn(sqlespipaddress.EspIPAddressId);
      SelectColumn(sqlespipaddress.sqlesp.EspId);
      SelectColumn(sqlespipaddress.sqlesp.EspName);
      SelectColumn(sqlespipaddress.IPAddress);
      SelectColumn(sqlespipaddress.ReturnPath_Link);
      SelectColumn(sqlespipaddress.ReturnPath_Score);
      SelectColumn(sqlespipaddress.ReputationAuthority_Link);
      SelectColumn(sqlespipaddress.ReputationAuthority_Score);
      SelectColumn(sqlespipaddress.HideWhenNotInternal);
    }
    /// <summary>
    /// Uses the same developer and IsLicense test as SetHeading. Example: a row with
    /// HideWhenNotInternal = 1 is listed for a licensed developer but is filtered out for every
    /// other user.
    /// </summary>
    public override void SetSqlWhere()
    {
      if (context.global.Developer)
      {
        if (context.global.sqldatabasePrimary.IsLicense)
        {
          //Do not filter anything
          sqlespipaddress.strWhere = "";
          return;
        }
      }

      //Hide rows not allowed for this Distribution
      sqlespipaddress.strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlespipaddress.HideWhenNotInternal, "=", 0);
    }


    /// <summary>
    /// Event fired to update cells that are being displayed of rows that are visible
    /// </summary>
    public override void UpdateVirtualColumns()
    {
      // The progress bar is sized to the row count, so each loop pass advances it by one row.
      NewProgressOpen(sqlespipaddress.dtable.Rows.Count);
      NewProgressMessage("Retrieving Internet reputation information...");
      try
      {
        for (int intRow = 0; intRow < sqlespipaddress.dtable.Rows.Count; intRow++)
        {
          NewProgressStep();
          // If the user cancels, the loop stops and the remaining rows keep their reputation
          // columns unfilled.
          if (NewProgressCancel) break;

          // The row is read into the table's fields, the Return Path and Reputation Authority
          // virtual columns are filled, and SetData then stores the fields back, so the order of
          // these calls matters.
          sqlespipaddress.GetData(intRow);
          sqlespipaddress.SetReturnPathVirtualColumns();
          sqlespipaddress.SetReputationAuthorityVirtualColumns();
          sqlespipaddress.SetData();
        }
      }
      finally
      {
        // Runs even if a lookup throws, so the progress bar is always closed.
        NewProgressClose();
      }
    }
  }
}
