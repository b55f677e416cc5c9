/*
 * Shows, for the object voter, a checkbox tree of the relationships that the relation table of the
 * subject's database can offer between the two voters. PrepareControls reads sqlvoter_object for
 * the title and the group header, so both voter fields must be set before the panel is prepared;
 * VerifyParameters aborts when either is missing. PrepareControls_BuildList filters the relations
 * by sex and adds one tree group per remaining row. Validate accepts the panel without reading
 * anything back from the tree.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Relation : TrlDesk_Panel_Info
    {
        public ExtDesk_TreeView             ctlRelation;
        public TrlCore_SqlTable_Voter       sqlvoter_object;
        public TrlCore_SqlTable_Voter       sqlvoter_subject;

        //  Constructors.

        public TrlDesk_Compact_Relation (TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
        {
        WindowId                  =51828;
        WindowPreferenceVersion   =1;
        }

        //  Panel preparation.

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        base.Text = "Relationship with " + sqlvoter_object.GetFullName();

        layout.OpenColumn();

            string strGroup;
            ExtDesk_GroupPanel grppnl;
                strGroup = sqlvoter_object.GetFullName() + " is ...";

            grppnl = layout.OpenGroupPanel(strGroup, ExtDesk_Icon.group_user24, 440, 240);

            layout.y += 5;
            ctlRelation = layout.CreateTreeView(360, 200);
            ctlRelation.CheckBoxes = true;
            ctlRelation.AnchorAllSides();

            PrepareControls_BuildList();

            layout.CloseGroupPanel();
            grppnl.HeaderOnly = true;
            grppnl.AnchorAllSides();

        layout.CloseColumn();
        }

        public void PrepareControls_BuildList()
        {
        TrlCore_SqlTable_Relation rellist = sqlvoter_subject.sqldatabase.sqlrelation;
        string   strRelationName;

        for (int tabindex = 0;  tabindex < rellist.dtable.Rows.Count; tabindex++)
            {
            // GetData loads row tabindex into rellist's fields, and the sex tests and the label
            // below read them.
            rellist.GetData(tabindex);

            // Skips relations whose sqlrelation side is marked for the other sex than the subject.
            // A Sex other than "M" or "F" on either side filters nothing.
            if (sqlvoter_subject.Sex.Text == "M"  &&  rellist.sqlrelation.Sex.Text == "F")
                {
                continue;
                }
            if (sqlvoter_subject.Sex.Text == "F"  &&  rellist.sqlrelation.Sex.Text == "M")
                {
                continue;
                }

            // Applies the same test to the relation's own Sex against the object's, so an object
            // with Sex "F" never sees a relation marked "M".
            if (sqlvoter_object.Sex.Text == "M"  &&  rellist.Sex.Text == "F")
                {
                continue;
                }
            if (sqlvoter_object.Sex.Text == "F"  &&  rellist.Sex.Text == "M")
                {
                continue;
                }

            strRelationName = rellist.Description.Text;
            //  Find out if reciprocal is different from the actual relationship, so the "reciprocal item" can be clearly labeled as "Some name [of ...]"
            if (rellist.ReciprocalRelationKey.Data != rellist.RelationKey.Data)
                {
                // A relation that is its own reciprocal keeps its plain description. Otherwise,
                // with descriptions "Parent" and "Child", the label becomes "Parent [of Child]".
                strRelationName += " [of " + rellist.sqlrelation.Description.Text + "]";
                }

            // Each group is given the data row it came from along with its label.
            ctlRelation.CreateGroup(strRelationName, rellist.drow);
            }
        }

        //  Data transfer.

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
                return DialogResult.OK;
        }

        //  Parameter verification.

        public override void VerifyParameters()
        {
        if (sqlvoter_subject == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc("VerifyParameters"), "sqlvoterSubject");
        if (sqlvoter_object  == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc("VerifyParameters"), "sqlvoterObject");
        }
        }
}
