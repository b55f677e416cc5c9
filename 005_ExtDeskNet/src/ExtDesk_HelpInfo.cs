/*
 * Describes a help page to be shown: its URL, window title, and optional window position and size.
 * The static factories build URLs from context.global.HelpUrl. A string argument is used as the
 * help name unchanged, and any other object is replaced by its class name. Prepare is an empty
 * hook that subclasses can override to fill a panel.
 */
#region Using Directives


using System.Drawing;
using System.Windows.Forms;

using ExtCore;

#endregion

namespace ExtDeskNet;

public class ExtDesk_HelpInfo
{
    public ExtCore_Context context
	{get; set;} = null;

    public string EditURL
    {get; set;} = null;

    public Point Location
    {get; set;}

    public string Name
    {get; set;} = null;

    public Size Size
    {get; set;}

    public string Title
    {get; set;} = null;

    public string URL
    {get; set;} = null;

    public ExtDesk_HelpInfo(ExtCore_Context context)
    {
        this.context = context;
	}

    /* STATIC */

    public static ExtDesk_HelpInfo EditHelp(ExtCore_Context context, object objValue)
    {
        string strValue;

        if (objValue is string)
        {
            strValue = (string) objValue;
        }
        else
        {
            ExtCore_Type.GetClassName(context, objValue);
        }
        var helpinfo = new ExtDesk_HelpInfo(context);
        helpinfo.URL = context.global.HelpUrl + "/kb/?action=edit&internal=1";
        helpinfo.Title = "Create/Edit Help - " + helpinfo.URL;
        helpinfo.Location = new Point(400, 300);
        helpinfo.Size = new Size(800, 600);

        return helpinfo;
	}

    /// <summary>
    /// For example, "Orders" gives HelpUrl + "/kb/help.aspx?name=Orders". Location and Size are
    /// left at their empty defaults.
    /// </summary>
    public static ExtDesk_HelpInfo GetInstance(ExtCore_Context context, object objValue)
    {
        string strValue;

        if (objValue is string)
        {
            strValue = (string) objValue;
        }
        else
        {
            strValue = ExtCore_Type.GetClassName(context, objValue);
        }

        var helpinfo = new ExtDesk_HelpInfo(context);
        helpinfo.URL = context.global.HelpUrl + "/kb/help.aspx?name=" + strValue;
        helpinfo.Title = "Help - " + helpinfo.URL;
		return helpinfo;
	}

    /// <summary>
    /// Same naming rule as GetInstance, but targets the create/edit page with cat=2 and uses a
    /// larger 1024x768 window.
    /// </summary>
    public static ExtDesk_HelpInfo NewHelp(ExtCore_Context context, object objValue)
    {
        string strValue;

        if (objValue is string)
        {
            strValue = (string) objValue;
        }
        else
        {
            strValue = ExtCore_Type.GetClassName(context, objValue);
        }

        var helpinfo = new ExtDesk_HelpInfo(context);
        helpinfo.URL = context.global.HelpUrl + "/kb/?action=edit&cat=2&internal=1&name=" + strValue;
        helpinfo.Title = "Create/Edit Help - " + helpinfo.URL;  
        helpinfo.Location = new Point(400, 300);
        helpinfo.Size = new Size(1024, 768);
        return helpinfo;
	}

    /* VIRTUAL */

    public virtual void Prepare(ExtDesk_Panel panel)
    {
	}
}
