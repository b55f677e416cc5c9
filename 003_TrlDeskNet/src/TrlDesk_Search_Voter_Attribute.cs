/*
 * Builds a voter search form with two attribute-tree pages, Include and Exclude, each driven by
 * its own search unit. Both units get the same group table and column settings, the same attribute
 * and profile tables taken from the voter's database, and one shared assignment table made here.
 * The Exclude unit differs only by NotOption set to true. After both pages exist, each unit's tree
 * control gets callbacks for opening the attribute properties dialog, for checking whether a node
 * may be deleted and for checking whether an attribute is in use.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using Janus.Windows.CalendarCombo;
namespace TrlDeskNet {
    public class TrlDesk_Search_Voter_Attribute : TrlDesk_Search {
        /// <summary>
        /// Both unit fields stay null until PrepareControls assigns them, so code that reads them
        /// must run after preparation.
        /// </summary>
        public TrlDesk_SearchUnit_Attribute SearchunitattributeExclude;
        public TrlDesk_SearchUnit_Attribute SearchunitattributeInclude;
        /// <summary>
        /// Comes from the constructor. Its sqldatabase supplies the attribute tables, and
        /// CreateNewInstance hands the same instance to the copy.
        /// </summary>
        private TrlCore_SqlTable_Voter sqlvoter;
        public TrlDesk_Search_Voter_Attribute(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context) {
            this.sqlvoter = sqlvoter;
        }
        /// <summary>
        /// Used as the properties callback for both trees; intAttributeID becomes the card's
        /// RecordID, and FreeResources is called as soon as LaunchAsModalDialog returns.
        /// </summary>
        public void ActionPropertiesSelected(int intAttributeID) {
            // Invoke the modal dialog box that allows editing of the attribute properties.
            TrlDesk_Card_VoterAttribute trldesk_card_voterattribute=new TrlDesk_Card_VoterAttribute(context, this);
            trldesk_card_voterattribute.RecordID=intAttributeID;
            trldesk_card_voterattribute.LaunchAsModalDialog();
            trldesk_card_voterattribute.FreeResources();
        }
        /// <summary>
        /// The copy shares this context and voter table, and Prepare is called here so callers
        /// receive a prepared search.
        /// </summary>
        public override ExtDesk_Search CreateNewInstance() {
            ExtDesk_Search extdesk_search=new TrlDesk_Search_Voter_Attribute(context, sqlvoter);
            extdesk_search.Prepare();
            return extdesk_search;
        }
        public override int GetClassId() {
            return 17540;
        }
        public override void PrepareControls() {
            TrlCore_SqlTable_VoterAttribute sqltableAttr;
            TrlCore_SqlTable_VoterAttributeProfile sqltableAttrProfile;
            // Unlike the attribute and profile tables, which come from GetReference, the
            // assignment table is created new and then pointed at the voter's database; the one
            // object is given to both units.
            TrlCore_SqlTable_VoterAttributeAssignment sqltableAttrAssignment=new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqltableAttr=sqlvoter.sqldatabase.sqlvoterattribute.GetReference();
            sqltableAttrProfile=sqlvoter.sqldatabase.sqlvoterattributeprofile.GetReference();
            sqltableAttrAssignment.sqldatabase=sqlvoter.sqldatabase;
            SearchunitattributeInclude=new TrlDesk_SearchUnit_Attribute(context, sqlvoter);
            SearchunitattributeInclude.GroupTableName="TB043304";
            SearchunitattributeInclude.GroupColumnName_DateSet="CL047791";
            SearchunitattributeInclude.GroupColumnName_IdentityId="CL043307";
            SearchunitattributeInclude.GroupColumnName_GroupId="CL043305";
            SearchunitattributeInclude.GroupColumnName_Text="CL043308";
            SearchunitattributeInclude.GroupDescription="Attributes";
            SearchunitattributeInclude.sqltableAttr=sqltableAttr;
            SearchunitattributeInclude.sqltableAttrProfile=sqltableAttrProfile;
            SearchunitattributeInclude.sqltableAttrAssignment=sqltableAttrAssignment;
            // The Desc members hand the unit the attribute table's id, parent id, name and
            // folder-flag members.
            SearchunitattributeInclude.DescKey=sqltableAttr.AttributeId;
            SearchunitattributeInclude.DescParentKey=sqltableAttr.AttributeParentId;
            SearchunitattributeInclude.DescName=sqltableAttr.AttributeName;
            SearchunitattributeInclude.DescIsFolder=sqltableAttr.IsFolder;
            SearchunitattributeInclude.Icon=ExtDesk_Icon.group_user24;
            SearchunitattributeInclude.AllowCustomization_Attributes=context.global.AllowCustomization_Attributes;
            SearchunitattributeInclude.AllowMassUpdate=context.global.AllowMassUpdate;
            SearchunitattributeInclude.OwnerTitle=context.global.VoterTitle;
            SearchunitattributeInclude.DeferPrepare=false;
            // The handler is added with +=, but each unit here is newly created, so it holds one
            // MoveAttribute handler.
            SearchunitattributeInclude.EventHandler_MoveAttribute+=TrlCore_SqlProc_MoveAttribute.Call;
            // The callbacks at the end are registered only after both pages have been created,
            // through each unit's ctlAttributeSearch.
            base.CreateSearchPage(null, "Include", SearchunitattributeInclude);
            SearchunitattributeExclude=new TrlDesk_SearchUnit_Attribute(context, sqlvoter);
            SearchunitattributeExclude.GroupTableName="TB043304";
            SearchunitattributeExclude.GroupColumnName_DateSet="CL047791";
            SearchunitattributeExclude.GroupColumnName_IdentityId="CL043307";
            SearchunitattributeExclude.GroupColumnName_GroupId="CL043305";
            SearchunitattributeExclude.GroupColumnName_Text="CL043308";
            SearchunitattributeExclude.GroupDescription="Attributes";
            SearchunitattributeExclude.sqltableAttr=sqltableAttr;
            SearchunitattributeExclude.sqltableAttrProfile=sqltableAttrProfile;
            SearchunitattributeExclude.sqltableAttrAssignment=sqltableAttrAssignment;
            SearchunitattributeExclude.DescKey=sqltableAttr.AttributeId;
            SearchunitattributeExclude.DescParentKey=sqltableAttr.AttributeParentId;
            SearchunitattributeExclude.DescName=sqltableAttr.AttributeName;
            SearchunitattributeExclude.DescIsFolder=sqltableAttr.IsFolder;
            SearchunitattributeExclude.Icon=ExtDesk_Icon.group_user24;
            SearchunitattributeExclude.AllowCustomization_Attributes=context.global.AllowCustomization_Attributes;
            SearchunitattributeExclude.AllowMassUpdate=context.global.AllowMassUpdate;
            // The only setting in which the Exclude unit differs from the Include unit.
            SearchunitattributeExclude.NotOption=true;
            SearchunitattributeExclude.OwnerTitle=context.global.VoterTitle;
            SearchunitattributeExclude.DeferPrepare=false;
            SearchunitattributeExclude.EventHandler_MoveAttribute+=TrlCore_SqlProc_MoveAttribute.Call;
            base.CreateSearchPage(null, "Exclude", SearchunitattributeExclude);
            // Both trees receive the same three callbacks: this form's ActionPropertiesSelected,
            // and the static IsDeletable and IsAttributeInUse of the attribute table class.
            SearchunitattributeInclude.ctlAttributeSearch.RegisterPropertiesSelected(this.ActionPropertiesSelected);
            SearchunitattributeInclude.ctlAttributeSearch.RegisterIsNodeDeletable(TrlCore_SqlTable_VoterAttribute.IsDeletable);
            SearchunitattributeInclude.ctlAttributeSearch.RegisterIsAttributeInUse(TrlCore_SqlTable_VoterAttribute.IsAttributeInUse);
            SearchunitattributeExclude.ctlAttributeSearch.RegisterPropertiesSelected(this.ActionPropertiesSelected);
            SearchunitattributeExclude.ctlAttributeSearch.RegisterIsNodeDeletable(TrlCore_SqlTable_VoterAttribute.IsDeletable);
            SearchunitattributeExclude.ctlAttributeSearch.RegisterIsAttributeInUse(TrlCore_SqlTable_VoterAttribute.IsAttributeInUse);
        }
     }

    }
