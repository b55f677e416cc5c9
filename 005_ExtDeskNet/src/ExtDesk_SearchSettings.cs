/*
 * Keeps one settings object per search panel id in a static list shared by all instances, creating
 * it on first request and returning the same object afterwards.
 */
using System.Collections;
using System.Windows.Forms;
using ExtCore;


namespace ExtDeskNet
{
public class ExtDesk_SearchSettings
{
//class fields
public ExtCore_Context context {get; set;}
public  bool IsAdvancedToolStrip {get; set;}
/// <summary>
/// Created lazily with the context of whichever caller comes first.
/// </summary>
public static ExtCore_ArrayList listSettings {get; set;}
public  int SearchPanelId {get; set;}

//constructors
public ExtDesk_SearchSettings (ExtCore_Context context)
{
this.context = context;
if (listSettings == null)
	{
	listSettings = new ExtCore_ArrayList(context);
	}//if
}//constructor

//methods
public static ExtDesk_SearchSettings GetSettings(ExtCore_Context context, int intSearchPanelId)
{
if (listSettings == null)
	{
	listSettings = new ExtCore_ArrayList(context);
	}//if
ExtDesk_SearchSettings settings;
int i = 0;
// Linear scan; the first entry with a matching id is returned, otherwise a new entry is appended.
for (i = 0; i < ((ArrayList)listSettings).Count; i++)
	{
	settings = (ExtDesk_SearchSettings)((ArrayList)listSettings)[i];
	if (settings.SearchPanelId == intSearchPanelId)
		{
		return settings;
		}//if
	}
settings = new ExtDesk_SearchSettings(context);
settings.SearchPanelId = intSearchPanelId;
((ArrayList)listSettings).Add(settings);
return settings;
}//method

}//class
}//namespace
