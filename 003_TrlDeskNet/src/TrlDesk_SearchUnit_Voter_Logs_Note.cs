#if !COMPACT_FRAMEWORK
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_Logs_Note
					:
					TrlDesk_SearchUnit
{
public ExtDesk_RichTextBox ctlNote;
public TrlCore_SqlTable_Voter
	 sqlvoter;

public TrlDesk_SearchUnit_Voter_Logs_Note(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter)
								: base(context)
	{
	this.sqlvoter=sqlvoter;
	SearchPanelTypeId = 17657;
	SetWidth(357);
		}

public override void Clear()
		{
	base.Clear();
		}

public override ExtDesk_SearchUnit CreateNewInstance()
		{
	ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Logs_Note(context,sqlvoter);
	return unit;
		}

public override string GetSql()
		{
	string strWhere="";
	bool wherePresent=false;

	context.SetWhere(ctlNote.GetSql(sqlvoter.Notes.SqlColName),ref strWhere,ref wherePresent);

	strWhere=base.GetSql_Common(strWhere);

	if(strWhere!="")
	   sqlvoter.UsedInSQLWhere=true;

	return strWhere;
		}

public override void Prepare()
{
ExtDesk_Layout l=Prepare_Prolog("Note",ExtDesk_Icon.notepad24);

	l.OpenColumn(80);

	ExtDesk_Label lbctlLabel=l.CreateLabel("Text");
	ctlNote=l.CreateRichTextBox(220,100,true);
	ctlNote.ctlLabel=lbctlLabel;
	lbctlLabel.AssociateControl(ctlNote);
	l.CloseColumn();

	Prepare_Epilog();
		}
	}
}
#endif
