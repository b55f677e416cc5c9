using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;


namespace TrlDeskNet
{
  /// <summary>
  /// User control presents a list of Email Template Attributes.
  /// </summary>
  [System.ComponentModel.DesignerCategory("")]
  public class TrlDesk_List_EmailTemplateAttribute : TrlDesk_Panel_List
  {
    /// <summary>
    /// Query object for this list, also set as the base panel's sqltable.
    /// </summary>
    private TrlCore_SqlTable_EmailTemplateAttribute sqlemailtemplateattribute { get; set; }
    /// <summary>
    /// Used by Launch, which passes the form that opened the panel.
    /// </summary>
    public TrlDesk_List_EmailTemplateAttribute(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {

      #region Initialize/Customize Objects

      // Export is allowed only when the global setting allows it.
      AllowExport = context.global.AllowExport;
      sqlemailtemplateattribute = new TrlCore_SqlTable_EmailTemplateAttribute(context);

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      // Both constructors end with this assignment, so the base panel always has a table to query.
      sqltable = sqlemailtemplateattribute;
      
      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "Email Template Attribute List";
      LaunchProgressMessage = "Preparing email template attribute list...";

      #endregion
    }
    /// <summary>
    /// Unlike the constructor above, this one sets no creating form.
    /// </summary>
    public TrlDesk_List_EmailTemplateAttribute(TrlCore_Context context) : base(context)
    {

      #region Initialize/Customize Objects

      AllowExport = context.global.AllowExport;
      sqlemailtemplateattribute = new TrlCore_SqlTable_EmailTemplateAttribute(context);

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties


      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlemailtemplateattribute;

      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "Email Template Attribute List";
      LaunchProgressMessage = "Preparing email template attribute list...";

      #endregion
    }


    /// <summary>
    /// Action to open a new row
    /// </summary>
    public override void ActionOpenNew()
    {
    }


    /// <summary>
    /// Launch the panel as a window inside the container form
    /// </summary>
    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Panel_List forminstance;

      //Prepare object
      forminstance = new TrlDesk_List_EmailTemplateAttribute(context, (ExtDesk_Form)sender);
      forminstance.LaunchAsMDIForm(true);
    }


    /// <summary>
    /// Callback to prepare the non-database-aware controls on the Panel
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="layout"></param>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SetWindowTitle("Email Template Attributes");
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
      // These columns must match what SetSqlSelect reads: Include, the id and the description.
      CreateIncludeColumn();
      CreateLinkColumn(sqlemailtemplateattribute.EmailTemplateAttributeId, "Attribute ID", 50);
      CreateLinkColumn(sqlemailtemplateattribute.Description, "Attribute Description", 250);

      #endregion
    }


    /// <summary>
    /// Set the select statement on the sql object
    /// </summary>
    public override void SetSqlSelect()
    {
      SelectClear();
      SelectColumn(sqlemailtemplateattribute.Include);
      SelectColumn(sqlemailtemplateattribute.EmailTemplateAttributeId);
      SelectColumn(sqlemailtemplateattribute.Description);
    }

    #region Object Variables


    #endregion

  }
}
