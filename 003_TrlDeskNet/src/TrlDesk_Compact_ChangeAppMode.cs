/*
 * Lets the user pick the database application mode from a combo box and applies it.
 * PrepareControls creates the combo, and LoadAppModes fills it with four mode ids and preselects
 * the one stored in the registry. ActionProcess stores the chosen id back in the registry and then
 * calls ChangeDefaultLabels. That method rewrites two custom column label rows, and the shared
 * VoterTitle, to the noun for the chosen mode.
 */
#region

using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_ChangeAppMode : TrlDesk_Panel_Process
{
    public ExtDesk_ComboBox ctlAppMode;
    public ExtCore_SqlTable_Registry sqlregistry;

    public TrlDesk_Compact_ChangeAppMode(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
    {
        WindowId = 51576;
        WindowPreferenceVersion = 1;
        Text = "Change Database Application Mode";
    }

    public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    {
        context.global.sqlregistry.OpenForUpdate();
        // The mode id is written and the registry closed before relabelling, so if
        // ChangeDefaultLabels throws, the new id is already stored.
        context.global.sqlregistry.SetRegistryInt(0, 44183, ctlAppMode.GetId());
        context.global.sqlregistry.Close();
        ChangeDefaultLabels(ctlAppMode.GetId());
        return DialogResult.OK;
    }

    public void ChangeDefaultLabels(int int1)
    {
        TrlCore_SqlTable_CustomColumnLabel sqllabel;
        ExtCore_SqlConn sqlconn;
        string aCustomLabelDefaultText;
        string pstrAuditComment;

        var zLabelNew = "";
        // Mode ids 43957 and 44182 both map to "Voter". An id not listed here throws before any
        // label row is read.
        switch (int1)
        {
            case 43957: zLabelNew = "Voter"; break;
            case 44182: zLabelNew = "Voter"; break;
            case 44184: zLabelNew = "Contact"; break;
            case 43958: zLabelNew = "Donor"; break;
            default:
                throw new ExtCore_Exception();
        }

        sqllabel = new TrlCore_SqlTable_CustomColumnLabel(context, true);
        sqlconn = null;
        // Row 46685 holds the base noun, and its current default text becomes the old value in
        // both audit comments.
        sqllabel.SqlRead(sqlconn, 46685);
        var strcustomlabel = sqllabel.DefaultLabel.Text;
        aCustomLabelDefaultText = "Change Appl. Mode: CustomColumnLabel default & custom values from " +
                                  strcustomlabel + " to " + zLabelNew + ".";
        sqllabel.BeginAuditTran(ref sqlconn, sqllabel.TableId, sqllabel.LabelId.Data, aCustomLabelDefaultText);
        sqllabel.DefaultLabel.Text = zLabelNew;
        sqllabel.CustomLabel.Text = zLabelNew;
        sqllabel.SqlUpdate(sqlconn, sqllabel.LabelId.Data);
        sqllabel.CommitAuditTran(ref sqlconn);
        context.global.VoterTitle = zLabelNew;
        // The ID label is built from the first row's old text. For example, switching from "Voter"
        // to mode 43958 rewrites row 46686 to "Donor ID" and audits the change as "Voter ID" to
        // "Donor ID".
        var zLabelIdOld = strcustomlabel + " ID";
        var zLabelIdNew = zLabelNew + " ID";
        pstrAuditComment = "Change Appl. Mode: CustomColumnLabel default & custom values from " + zLabelIdOld +
                           " to " + zLabelIdNew + ".";
        // The same table object is cleared and its select rebuilt before reading row 46686 with
        // the connection left by the first commit.
        sqllabel.Clear();
        sqllabel.SelectAll();
        sqllabel.SetSqlSelect();
        sqllabel.SqlRead(sqlconn, 46686);
        sqllabel.BeginAuditTran(ref sqlconn, sqllabel.TableId, sqllabel.LabelId.Data, pstrAuditComment);
        sqllabel.DefaultLabel.Text = zLabelIdNew;
        sqllabel.CustomLabel.Text = zLabelIdNew;
        sqllabel.SqlUpdate(sqlconn, sqllabel.LabelId.Data);
        sqllabel.CommitAuditTran(ref sqlconn);
    }

    public void LoadAppModes()
    {
        ctlAppMode.Add("CampaignManager 43957", 43957);
        ctlAppMode.Add("NonProfit 43958", 43958);
        ctlAppMode.Add("PACManager 44182", 44182);
        ctlAppMode.Add("ProfessionalEdition 44184", 44184);

        // Selects the entry whose id equals the stored registry value; the four ids added above
        // are the ones ChangeDefaultLabels accepts.
        ctlAppMode.SetIndex_Id(context.global.sqlregistry.GetRegistryInt(null, 0, 44183));
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        ctlAppMode = layout.CreateComboBox("Change mode to:", 150, 150);
        // Must come after the combo is created, because LoadAppModes adds to and selects on
        // ctlAppMode.
        LoadAppModes();
    }
}
