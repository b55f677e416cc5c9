/*
 * Builds the SQL condition for the general licence search panel from text boxes, date-range
 * selectors, check boxes and office and organisation type lists, tested against organisation and
 * contact columns. GetSql adds each criterion either through SetWhere, which shares the
 * guiFirstCriterion flag, or through StringFromAnd. The queue check boxes become an EXISTS test on
 * attribute assignments for the contact, and the licence check boxes add conditions on the licence
 * start and database end dates. The toolbar's Statewide button presets the office type list, which
 * GetSql reads the next time it runs.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_License_General:TrlDesk_SearchUnit
    {
    public ExtDesk_CheckBox ctlActiveLicense;

    public ExtDesk_CheckBox ctlExpiredLicense;

    public ExtDesk_CheckBox ctlChadsQueue;

    public ExtDesk_CheckBox ctlDansQueue;

    public ExtDesk_CheckBox ctlDeferred;

    public ExtDesk_CheckBox ctlIncludeDeferred;

    public ExtDesk_CheckBox ctlJimsQueue;

    public ExtDesk_CheckBox ctlJoelsQueue;

    public ExtDesk_CheckBox ctlNextOperationDue;

    public ExtDesk_CheckedListDropDown ctlOrganizationType;

    public ExtDesk_CheckedListPanel ctlOfficeType;

    public ExtDesk_DateRangeSelector ctlOrganizedDateRange;

    public ExtDesk_DateRangeSelector ctlLicenseStartDateRange;

    public ExtDesk_DateRangeSelector ctlLicenseStopDateRange;

    public ExtDesk_DateRangeSelector ctlNextOperationDateRange;

    public ExtDesk_DateRangeSelector ctlDatabaseStopDateRange;

    public ExtDesk_DateRangeSelector ctlFirstRenewalDateRange;

    public ExtDesk_TextBox ctlCandidateFECCode;

    public ExtDesk_TextBox ctlCandidateName;

    public ExtDesk_TextBox ctlCD;

    public ExtDesk_TextBox ctlContactName;

    public ExtDesk_TextBox ctlCounty;

    public ExtDesk_TextBox ctlFECCode;

    public ExtDesk_TextBox ctlLD;

    public ExtDesk_TextBox ctlOffice;

    public ExtDesk_TextBox ctlParty;

    public ExtDesk_TextBox ctlState;

    /// <summary>
    /// Organisation table taken from sqlvoter.sqlorg in the constructor; GetSql reads its date and
    /// type columns and flags it as used.
    /// </summary>
    private TrlCore_SqlTable_Organization sqlorganization;

    public TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_SearchUnit_License_General(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter):
        base(context)
        {
        this.sqlvoter=sqlvoter; sqlorganization=sqlvoter.sqlorg;
        SearchPanelTypeId=17601;
        SetWidth(1609);
        }

    public override void Clear()
        {
        base.Clear();
        }

    public override ExtDesk_SearchUnit CreateNewInstance()
        {
        // The copy gets the same context and voter table, and therefore the same organisation
        // table.
        ExtDesk_SearchUnit search=new TrlDesk_SearchUnit_License_General(context,sqlvoter);
        return search;
        }

    public override string GetSql()
        {
        string getSql="";
        string ls="";
        string where;
        bool guiFirstCriterion=false;
        // Each text box builds its own condition on a fixed column code. guiFirstCriterion is
        // passed by reference, so SetWhere can track across these calls, and the office-type call
        // at the end, whether a condition has already been written.
        ExtCore_SqlTable.SetWhere(context,ctlCounty.GetSql("CL004960"),ref getSql,ref guiFirstCriterion);
        ExtCore_SqlTable.SetWhere(context,ctlState.GetSql("CL009854"),ref getSql,ref guiFirstCriterion);
        ExtCore_SqlTable.SetWhere(context,ctlCD.GetSql("CL004958"),ref getSql,ref guiFirstCriterion);
        ExtCore_SqlTable.SetWhere(context,ctlLD.GetSql("CL004959"),ref getSql,ref guiFirstCriterion);
        ExtCore_SqlTable.SetWhere(context,ctlFECCode.GetSql("CL004956"),ref getSql,ref guiFirstCriterion);
        ExtCore_SqlTable.SetWhere(context,ctlCandidateFECCode.GetSql("CL042822"),ref getSql,ref guiFirstCriterion);
        // Each date-range selector returns an empty string when unset; only non-empty results are
        // ANDed.
        ls=ctlOrganizedDateRange.GetSql(sqlorganization.DateOrganized);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        ls=ctlLicenseStartDateRange.GetSql(sqlorganization.DateLicenseStart);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        ls=ctlLicenseStopDateRange.GetSql(sqlorganization.DateLicenseEnd);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        ls=ctlFirstRenewalDateRange.GetSql(sqlorganization.DateFirstRenewal);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        ls=ctlDatabaseStopDateRange.GetSql(sqlorganization.DateDatabaseEnd);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        ls=ctlNextOperationDateRange.GetSql(sqlorganization.DateNextOperation);
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        // Collects the ids of the checked queue boxes into a comma list, adding a comma only when
        // the list already holds an id; with two boxes checked it holds two ids separated by one
        // comma.
        string clu="";
        if(ctlDansQueue.Checked)
            {
            clu+=ExtCore_Int32.GetUnformatted(context,10199);
            }
        if(ctlChadsQueue.Checked)
            {
            if(clu!="")
                {
                clu+=",";
                }
            clu+=ExtCore_Int32.GetUnformatted(context,10503);
            }
        if(ctlJimsQueue.Checked)
            {
            if(clu!="")
                {
                clu+=",";
                }
            clu+=ExtCore_Int32.GetUnformatted(context,10209);
            }
        if(ctlJoelsQueue.Checked)
            {
            if(clu!="")
                {
                clu+=",";
                }
            clu+=ExtCore_Int32.GetUnformatted(context,11124);
            }
        if(clu!="")
            {
            // Filters the attribute table to rows for the voter's ContactId whose attribute is in
            // the list, and WhereExists turns that into an EXISTS subquery, so a record matches if
            // it has any one of the checked queue attributes.
            TrlCore_SqlTable_VoterAttributeAssignment voterattribassignment=
                new TrlCore_SqlTable_VoterAttributeAssignment(context);
            voterattribassignment.Where(voterattribassignment.ContactId,"=",sqlvoter.ContactId);
            voterattribassignment.WhereAnd(voterattribassignment.AttributeId.SqlColName+" IN ("+clu+")");
            where=voterattribassignment.WhereExists();
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,where);
            }
        // With both boxes checked, any record with a licence start date matches. With neither
        // checked, no licence condition is added. With one checked, the licence start and database
        // end dates must be set and the end date is compared with the current date.
        if(ctlActiveLicense.Checked&ctlExpiredLicense.Checked)
            {
            // show all license records
            ls=ExtCore_SqlTable.StringFromNotNull(context,sqlorganization.DateLicenseStart);
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        else
            {
            //we must show only active ones or only expired ones
            if(ctlActiveLicense.Checked)
                {
                // Active: the database end date is bounded from below by the current date and
                // time.
                ls=ExtCore_SqlTable.StringFromNotNull(context,sqlorganization.DateLicenseStart);
                ls=ExtCore_SqlTable.StringFromNotNullAnd(context,ls,sqlorganization.DateDatabaseEnd);
                ls=ExtCore_SqlTable.StringFromDateFromAnd(context,ls,sqlorganization.DateDatabaseEnd,DateTime.Now);
                getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
                }
            if(ctlExpiredLicense.Checked)
                {
                // Expired: the database end date is bounded from above by yesterday, taken from
                // the date part of now.
                ls=ExtCore_SqlTable.StringFromNotNull(context,sqlorganization.DateLicenseStart);
                ls=ExtCore_SqlTable.StringFromNotNullAnd(context,ls,sqlorganization.DateDatabaseEnd);
                ls=ExtCore_SqlTable.StringFromDateToAnd(context,ls,sqlorganization.DateDatabaseEnd,
                DateTime.Now.Date.AddDays(-1));
                getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
                }
            }
        if(ctlNextOperationDue.Checked)
            {
            ls=ExtCore_SqlTable.StringFromDateToAnd(context,getSql,sqlorganization.DateNextOperation,DateTime.Now);
            ls=ExtCore_SqlTable.StringFromNullOr(context,ls,sqlorganization.DateNextOperation);
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        // The organisation type list adds its condition on the OrgTypeId column.
        getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ctlOrganizationType.GetSql(sqlorganization.OrgTypeId.SqlColName));
        ExtCore_SqlTable.SetWhere(context,ctlOfficeType.GetSql("CL047328"),ref getSql,ref guiFirstCriterion);
        getSql=base.GetSql_Common(getSql);
        // Flags the organisation table, not the voter table, when any condition results.
        if(getSql!="") sqlorganization.UsedInSQLWhere=true;
        return getSql;
        }

    /// <summary>
    /// Replaces the office type selection with a fixed set of ids; UnCheckAll runs first so that
    /// earlier ticks do not remain. Results change only when GetSql next reads the list.
    /// </summary>
    public void OnClick_Statewide(Object sender,EventArgs evArgs)
        {
        ctlOfficeType.UnCheckAll();
        ctlOfficeType.CheckId(10530);
        ctlOfficeType.CheckId(10520);
        ctlOfficeType.CheckId(45646);
        ctlOfficeType.CheckId(45645);
        ctlOfficeType.CheckId(10531);
        ctlOfficeType.CheckId(10532);
        ctlOfficeType.CheckId(45613);
        ctlOfficeType.CheckId(10533);
        ctlOfficeType.CheckId(10526);
        ctlOfficeType.CheckId(10518);
        }

    public override void Prepare_After()
        {
        // Forwards to the office type panel's own PrepareAfter.
        ctlOfficeType.PrepareAfter();
        }

    public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        toolstrip.AddSeparator();
        // The button is wired to OnClick_Statewide.
        toolstrip.AddButton("Statewide","State-wide campaigns only",ExtDesk_Icon.select16,OnClick_Statewide);
        }
    }

}
