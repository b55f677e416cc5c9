using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;


namespace TrlDeskNet
{
  /// <summary>
  /// User control presents a list of E-mail Service Providers.
  /// </summary>
  [System.ComponentModel.DesignerCategory("")]
  public class TrlDesk_List_ESP : TrlDesk_Panel_List
  {
    /// <summary>
    /// Query object for this list, also set as the base panel's sqltable.
    /// </summary>
    private TrlCore_SqlTable_ESP sqlesp { get; set; }
    /// <summary>
    /// Used by Launch, with the form that opened the panel as formCreator.
    /// </summary>
    public TrlDesk_List_ESP(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {

      #region Initialize/Customize Objects

      sqlesp = new TrlCore_SqlTable_ESP(context);

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlesp;
      
      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "ESP List";
      LaunchProgressMessage = "Preparing ESP list...";

      #endregion
    }
    /// <summary>
    /// Sets up the same things as the constructor above, without a creating form.
    /// </summary>
    public TrlDesk_List_ESP(TrlCore_Context context) : base(context)
    {

      #region Initialize/Customize Objects

      sqlesp = new TrlCore_SqlTable_ESP(context);

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlesp;

      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "ESP List";
      LaunchProgressMessage = "Preparing ESP list...";

      #endregion
    }


    /// <summary>
    /// Action to open a new row
    /// </summary>
    public override void ActionOpenNew()
    {
      TrlDesk_Card_ESP forminstance = new TrlDesk_Card_ESP(context, this);
      // A record id of 0 opens the card for a new provider.
      forminstance.RecordID = 0;
      // The card is modal, so its resources are freed only once it has closed.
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
      forminstance = new TrlDesk_List_ESP(context, (ExtDesk_Form)sender);
      forminstance.LaunchAsMDIForm(true);
    }


    /// <summary>
    /// Callback to prepare the non-database-aware controls on the Panel
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="layout"></param>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SetWindowTitle("E-mail Service Providers");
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
    /// Set the columns into the unitilities object
    /// </summary>
    public override void SetHeading()
    {

      #region Database Columns

      DeleteAllColumns();
      CreateIncludeColumn();
      CreateLinkColumn(sqlesp.EspId, "ESP ID", 50);
      CreateLinkColumn(sqlesp.EspName, "ESP Name", 250);

      #endregion
    }


    /// <summary>
    /// Set the select statement on the sql object
    /// </summary>
    public override void SetSqlSelect()
    {
      // The selected columns must match those created in SetHeading.
      SelectClear();
      SelectColumn(sqlesp.Include);
      SelectColumn(sqlesp.EspId);
      SelectColumn(sqlesp.EspName);
    }

    /// <summary>
    /// Upgrade any cached objects associated with this form
    /// </summary>
    public override void UpgradeCache()
    {
      //Force a reload of the cached nations
      context.global.GetNations(true);
    }


    #region Object Variables


    #endregion

  }
}
