/*
 * Builds the SQL condition for an extra licence search panel: a note text match plus optional
 * begin and end limits on two date columns, the letter date and the create date. Prepare creates
 * the text box and four unchecked date pickers. GetSql turns each checked picker into a comparison
 * against a date literal from the organisation table's WrapDate and ANDs them together before
 * adding the base class's common criteria.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{

/// <summary>
/// Summary description for TrlDesk_SearchUnit_License_More.
/// </summary>
public class TrlDesk_SearchUnit_License_More:TrlDesk_SearchUnit
    {
    private ExtDesk_DateTimePicker ctlCreateDateBegin;

    private ExtDesk_DateTimePicker ctlCreateDateEnd;

    private ExtDesk_DateTimePicker ctlRegDateBegin;

    private ExtDesk_DateTimePicker ctlRegDateEnd;

    public ExtDesk_TextBox ctlNote;

    /// <summary>
    /// Organisation table supplied by the caller; it provides WrapDate and is flagged
    /// UsedInSQLWhere when the panel yields a condition.
    /// </summary>
    private TrlCore_SqlTable_Organization sqlorganization;

    public TrlDesk_SearchUnit_License_More(TrlCore_Context context,TrlCore_SqlTable_Organization sqlorganization):
        base(context)
        {
        this.sqlorganization=sqlorganization;
        SearchPanelTypeId=17602;
        }

    public override void Clear()
        {
        base.Clear();
        }

    public override ExtDesk_SearchUnit CreateNewInstance()
        {
        // The copy shares the same context and organisation table.
        ExtDesk_SearchUnit search=new TrlDesk_SearchUnit_License_More(context,sqlorganization);
        return search;
        }

    public override string GetSql()
        {
        #region "Sql"

        string guiSql="";
        string ls;
        string dt;
        bool guiFirstCriterion=false;
        ExtCore_SqlTable.SetWhere(context,ctlNote.GetSql("CL005456"),ref guiSql,ref guiFirstCriterion);
        // Begin dates use the start of the day and end dates 23:59:59, so a range whose two dates
        // fall on the same day covers that whole day. Only the date part of the picker value is
        // used.
        if(ctlRegDateBegin.Checked)
            {
            dt=sqlorganization.WrapDate(ctlRegDateBegin.Value.ToString("MM/dd/yyyy")+" 00:00:00");
            ls=ExtCore_SqlTable.StringFromRelation(context,"CL005612"," >= ",dt,false);
            guiSql=ExtCore_SqlTable.StringFromAnd(context,guiSql,ls);
            }
        if(ctlRegDateEnd.Checked)
            {
            dt=sqlorganization.WrapDate(ctlRegDateEnd.Value.ToString("MM/dd/yyyy")+" 23:59:59");
            ls=ExtCore_SqlTable.StringFromRelation(context,"CL005612"," <= ",dt,false);
            guiSql=ExtCore_SqlTable.StringFromAnd(context,guiSql,ls);
            }
        if(ctlCreateDateBegin.Checked)
            {
            dt=sqlorganization.WrapDate(ctlCreateDateBegin.Value.ToString("MM/dd/yyyy")+" 00:00:00");
            // The create date column is limited the same way as the letter date above.
            ls=ExtCore_SqlTable.StringFromRelation(context,"CL005124"," >= ",dt,false);
            guiSql=ExtCore_SqlTable.StringFromAnd(context,guiSql,ls);
            }
        if(ctlCreateDateEnd.Checked)
            {
            dt=sqlorganization.WrapDate(ctlCreateDateEnd.Value.ToString("MM/dd/yyyy")+" 23:59:59");
            ls=ExtCore_SqlTable.StringFromRelation(context,"CL005124"," <= ",dt,false);
            guiSql=ExtCore_SqlTable.StringFromAnd(context,guiSql,ls);
            }
        guiSql=base.GetSql_Common(guiSql);
        // Flags the organisation table only when some condition, including the common ones, is
        // present.
        if(guiSql!="") sqlorganization.UsedInSQLWhere=true;
        return guiSql;

        #endregion
        }

    /// <summary>
    /// Builds two columns: the note box, then the letter and create date pickers. All pickers start
    /// unchecked, so a fresh panel adds no date condition.
    /// </summary>
    public override void Prepare()
        {
        ExtDesk_Layout toMainPane=Prepare_Prolog("More",ExtDesk_Icon.bank_incoming24);
        toMainPane.OpenColumn();
        ctlNote=toMainPane.CreateTextBox("Note",95,256);
        toMainPane.CloseColumn();
        toMainPane.OpenColumn();
        ctlRegDateBegin=toMainPane.CreateDateTimePicker("Letter Begin Date",100,false);
        ctlRegDateBegin.Checked=false;
        ctlRegDateEnd=toMainPane.CreateDateTimePicker("End Date",100);
        ctlRegDateEnd.Checked=false;
        ctlCreateDateBegin=toMainPane.CreateDateTimePicker("Create Begin Date",100,false);
        ctlCreateDateBegin.Checked=false;
        ctlCreateDateEnd=toMainPane.CreateDateTimePicker("End Date",100);
        ctlCreateDateEnd.Checked=false;
        toMainPane.CloseColumn();
        Prepare_Epilog();
        }
    }

}
