/*
 * Prints a voter relation report in three steps: one header with the configured voter title, one
 * body call per relation, and a footer. Each body call opens a new row, then writes six 55-wide
 * text cells and a 55-wide household checkbox.
 */
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
    public class TrlDesk_PrintObj_VoterRelation : ExtDesk_i_PrintIprintable {

        public string bodystyle;
        public string VoterRelationId;
        public string VoterId;
        public string RelationId1;
        public string RelationId2;
        public string VoterId1;
        public string VoterId2;
        public string FirstName;
        public string LastName;
        public string Street;
        public string City;
        public string State;
        public string Description;

        public bool HouseholdMember = false;

        public TrlCore_Context context {
            get;
            set;
        }

        public TrlDesk_PrintObj_VoterRelation(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {
            switch (bodystyle) {
            case "header":
                printelement.AddText(context.global.VoterTitle + " Relation Reports");
                printelement.AddHorizontalRule();
                break;
            case "body":
                // The row is opened rather than closed here, so the footer call ends the last
                // relation row.
                printelement.AddColumnNewRow();
                printelement.AddColumnText(Description,   55);
                printelement.AddColumnText(FirstName,     55);
                printelement.AddColumnText(LastName,      55);
                printelement.AddColumnText(Street,        55);
                printelement.AddColumnText(City,          55);
                printelement.AddColumnText(State,         55);
                printelement.AddColumnBool(HouseholdMember, 55);
                break;
            case "footer":
                printelement.AddColumnNewRow();
                break;
            }
        }
    }
}
