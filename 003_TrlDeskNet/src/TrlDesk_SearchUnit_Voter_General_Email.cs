/*
 * Builds one part of a voter search: a panel of email filters whose settings become a SQL WHERE
 * fragment over the voter table. Prepare creates the controls and wires their handlers, and
 * Prepare_After finishes the address-type list. GetSql then reads those controls to build one
 * AND-joined sub-clause per checked address type and joins the sub-clauses with OR. Paired
 * include/exclude checkboxes clear each other through CheckedChanged handlers, so at most one of
 * each pair ends up set. GetSql needs Prepare to have run first, because every control field is
 * null until then.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Search unit for the voter's primary and alternate email addresses and their subscription,
    /// bounce, abuse-complaint, opt-in and unopened-message columns.
    /// </summary>
    public class TrlDesk_SearchUnit_Voter_General_Email : TrlDesk_SearchUnit
    {
    public ExtDeskNet.ExtDesk_CheckBox             ctlAwaitingConfirmation;
    public ExtDeskNet.ExtDesk_CheckBox             ctlBounced;
    public ExtDeskNet.ExtDesk_CheckBox             ctlComplaints;
    public ExtDeskNet.ExtDesk_CheckBox             ctlExcludeAwaitingConfirmation;
    public ExtDeskNet.ExtDesk_CheckBox             ctlExcludeBounced;
    public ExtDeskNet.ExtDesk_CheckBox             ctlExcludeComplaints;
    public ExtDeskNet.ExtDesk_CheckBox             ctlNotSubscribed;
    public ExtDeskNet.ExtDesk_CheckBox             ctlSubscribed;
    public ExtDeskNet.ExtDesk_CheckBox             ctlUnsubscribed;
    /// <summary>
    /// Lists the address types; each item's Tag is the voter column (sqlvoter.EmailAddress or
    /// AltEmailAddress) that GetSql filters on.
    /// </summary>
    public ExtDeskNet.ExtDesk_CheckedListPanel     CheckedListPanelEmail;
    /// <summary>
    /// Its item ids are cast to ExtCore_Enum_Condition in GetSql, except the "&lt;ignore&gt;" id
    /// 47182, which turns the unopened-message filter off.
    /// </summary>
    public ExtDeskNet.ExtDesk_ComboBox             ctlUnopenedMessageCondition;
    public ExtDeskNet.ExtDesk_ComboBox             ctlOpenedMessageCondition;
    public ExtDeskNet.ExtDesk_IntegerBox           ctlUnopenedMessageThreshold;
    public ExtDeskNet.ExtDesk_IntegerBox           ctlOpenedMessageThreshold;
    public ExtDeskNet.ExtDesk_LinkLabel            LinkLabelHelp;
    public ExtDeskNet.ExtDesk_RadioButton          RadioButtonEmailAddress;
    public ExtDeskNet.ExtDesk_RadioButton          RadioButtonMissing;
    public ExtDeskNet.ExtDesk_RadioButton          RadioButtonPresent;
    public ExtDeskNet.ExtDesk_TextBox              ctlEmailAddress;



    /// <summary>
    /// Voter table whose column descriptors become the Tags of the list items and the relations in
    /// GetSql; it is flagged as used in the WHERE clause when GetSql returns a non-empty fragment.
    /// </summary>
    public  TrlCore_SqlTable_Voter  sqlvoter;

               /// <summary>
               /// Stores the shared voter table and fixes the panel's type id and width; controls
               /// are not created here but in Prepare.
               /// </summary>
               public TrlDesk_SearchUnit_Voter_General_Email(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter) : base(context)
               {
               this.                    sqlvoter = sqlvoter;

                this.                     ExplicitIncludeRequired = true;
                this.                     SearchPanelTypeId = 17645;
                this.            SetWidth( 735);
               }

               public override void Clear()
               {
               base
               .Clear();
               }

        /// <summary>
        /// The copy shares this unit's context and voter table but none of its control state; its
        /// controls are null until Prepare is called on it.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            TrlDesk_SearchUnit_Voter_General_Email               item;
            item = new TrlDesk_SearchUnit_Voter_General_Email(context,this.                    sqlvoter);
            return item;
        }

        /// <summary>
        /// Loops over the checked address types; for each it starts from an address condition and
        /// ANDs on one term per active status filter. Example: Primary and Alternate both checked,
        /// "Present", only Subscribed ticked, condition "&lt;ignore&gt;" gives (primary present AND
        /// primary list flag = 1) OR (alternate present AND alternate list flag = 1).
        /// </summary>
        public override string GetSql()
        {
            string sql;
            string sqlsubitem;
            string condition;

            string columnsqlcode;
            ExtCore_DescString desc;
            ExtCore_DescBool relation;
            ExtCore_DescBool relationunsubscribed;
            ExtCore_DescBool relationbounced;
            ExtCore_DescBool relationcomplaints;
            ExtCore_DescBool relationawaitingconfirmation;
            ExtCore_DescInteger relationunopenedmessage;
            int conditionid;
            int i;
            ExtDesk_ListBoxItem item;

            // These start as null so the compiler sees them as assigned; each checked item sets
            // them again before they are read.
            relationunsubscribed = null;
            relationbounced = null;
            relationcomplaints = null;
            relationawaitingconfirmation = null;

            // With no address type checked this stays empty, and the empty string goes through
            // GetSql_Common.
            sql = "";

            for ( i = 0; i < CheckedListPanelEmail.Items.Count; i++ )
            {
                if ( CheckedListPanelEmail.GetItemChecked(i) )
                {
                    item = (ExtDesk_ListBoxItem)CheckedListPanelEmail.Items[i];
                    desc = (ExtCore_DescString)item.Tag;

                    // The Tag is compared by reference against the voter table's descriptors, so
                    // it must be the same object that Prepare passed to AddFull.
                    if ( desc == sqlvoter.EmailAddress )
                    {
                    relation = sqlvoter.EmailListFlag;
                    relationunsubscribed = sqlvoter.EmailUnsubscribed;
                    relationbounced = sqlvoter.EmailBounced;
                    relationcomplaints = sqlvoter.EmailReportedAsAbuse;
                    relationawaitingconfirmation = sqlvoter.EmailAwaitingOptInConfirmation;
                    relationunopenedmessage = sqlvoter.UnopenedMessageCountSinceLastOpen;
                    }
                    else
                    if ( desc == sqlvoter.AltEmailAddress )
                    {
                    // Alternate-address columns, except that complaints and the unopened count
                    // read the same columns as the primary branch.
                    relation = sqlvoter.AltEmailListFlag;
                    relationunsubscribed = sqlvoter.AltEmailUnsubscribed;
                    relationbounced = sqlvoter.AltEmailBounced;
                    relationcomplaints = sqlvoter.EmailReportedAsAbuse;
                    relationawaitingconfirmation = sqlvoter.AltEmailAwaitingOptInConfirmation;
                    relationunopenedmessage = sqlvoter.UnopenedMessageCountSinceLastOpen;
                    }
                    else
                    {
                        // Reached only if an item's Tag is neither of the two descriptors added in
                        // Prepare.
                        throw new ExtCore_Exception(null,"C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SearchUnit\\TrlDesk_SearchUnit_Voter_General_Email.CS","GetSql",113);
                    }

                    // Exactly one radio button is expected to be checked; Prepare checks the
                    // Address button by default. The Address choice takes its condition from the
                    // text box, and the other two pass a token with the column name to
                    // ExtCore_SqlParse.GetSql.
                    if ( RadioButtonEmailAddress.
                    Checked )
                    {
                        sqlsubitem = ctlEmailAddress.GetSql(desc);
                    }
                    else
                    if ( RadioButtonPresent.
                    Checked )
                    {
                        sqlsubitem = ExtCore_SqlParse.GetSql(context,desc.SqlColName,"/n");
                    }
                    else
                    if ( RadioButtonMissing.
                    Checked )
                    {
                        sqlsubitem = ExtCore_SqlParse.GetSql(context,desc.SqlColName,"/b");
                    }
                    else
                    {
                        throw new ExtCore_Exception(null,"C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SearchUnit\\TrlDesk_SearchUnit_Voter_General_Email.CS","GetSql",123);
                    }

                    // The list flag is filtered only when exactly one of Subscribed and Not
                    // Subscribed is ticked; ticking both or neither adds no list-flag term.
                    if ( ctlSubscribed.Checked && !ctlNotSubscribed.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relation,"=",1); }
                    if ( ctlNotSubscribed.Checked && !ctlSubscribed.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relation,"=",0); }
                    // Each ticked box ANDs one "= 1" or "= 0" term onto the sub-clause; the
                    // handlers keep a box and its Exclude partner from being ticked together.
                    if ( ctlUnsubscribed.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationunsubscribed,"=",1); }
                    if ( ctlBounced.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationbounced,"=",1); }
                    if ( ctlExcludeBounced.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationbounced,"=",0); }
                    if ( ctlComplaints.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationcomplaints,"=",1); }
                    if ( ctlExcludeComplaints.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationcomplaints,"=",0); }

                    if ( ctlAwaitingConfirmation.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationawaitingconfirmation,"=",1); }
                    if ( ctlExcludeAwaitingConfirmation.Checked )
                    { sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,relationawaitingconfirmation,"=",0); }

                    // With the "<ignore>" id no unopened-message term is added; any other id must
                    // match one of the five cases below or the method throws.
                    conditionid = ctlUnopenedMessageCondition.GetId();
                    if ( conditionid != 47182 )
                    {
                        switch ( conditionid )
                        {
                            case (int)(ExtCore_Enum_Condition.LessThan):
                            condition = "<";
                            break;
                            case (int)(ExtCore_Enum_Condition.LessThanOrEqual):
                            condition = "<=";
                            break;
                            case (int)(ExtCore_Enum_Condition.Equal):
                            condition = "=";
                            break;
                            case (int)(ExtCore_Enum_Condition.GreaterThanOrEqual):
                            condition = ">=";
                            break;
                            case (int)(ExtCore_Enum_Condition.GreaterThan):
                            condition = ">";
                            break;
                            default:
                            throw new ExtCore_Exception(null,"C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SearchUnit\\TrlDesk_SearchUnit_Voter_General_Email.CS","GetSql",176);
                        }
                        // The operator, the column name and the threshold's raw text are passed
                        // on; for example, Greater Than with threshold 3 ANDs on a term comparing
                        // the unopened count with ">" and "3".
                        columnsqlcode = relationunopenedmessage.SqlColName;
                        sqlsubitem = ExtCore_SqlTable.StringFromRelationAnd(context,sqlsubitem,columnsqlcode,condition,ctlUnopenedMessageThreshold.Text,false);
                    }

                    // Each address type's sub-clause is ORed onto what is already built, so a
                    // voter matches if any checked address meets all the filters.
                    sql = ExtCore_SqlTable.StringFromOr(context,sql,sqlsubitem);
                }
            }

            // The common base step runs after the OR-joined clause is complete, and its result
            // decides whether the table gets flagged.
            sql = base.GetSql_Common(sql);
            
            // Flags the voter table as used in the WHERE clause only when a fragment is returned.
            if ( sql != "" )
            { ((ExtCore_SqlTable)sqlvoter).UsedInSQLWhere = true; }
            return sql;
        }

        /// <summary>
        /// Ticking Awaiting Opt-In unticks its Exclude partner. That untick fires the partner's
        /// handler, which acts only on a true value, so the two handlers never loop.
        /// </summary>
        public void OnCheckedChanged_AwaitingConfirmation(object sender,EventArgs eventargs)
        {
            if ( ctlAwaitingConfirmation.
            Checked )
            { ctlExcludeAwaitingConfirmation.Checked = false; }
        }

        public void OnCheckedChanged_Bounced(object sender,EventArgs eventargs)
        {
            if ( ctlBounced.
            Checked )
            { ctlExcludeBounced.Checked = false; }
        }

        public void OnCheckedChanged_Complaints(object sender,EventArgs eventargs)
        {
            if ( ctlComplaints.
            Checked )
            { ctlExcludeComplaints.Checked = false; }
        }

        /// <summary>
        /// The mirror of the Awaiting handler: ticking Exclude unticks Awaiting, and unticking
        /// either box leaves the other as it is.
        /// </summary>
        public void OnCheckedChanged_ExcludeAwaitingConfirmation(object sender,EventArgs eventargs)
        {
            if ( ctlExcludeAwaitingConfirmation.
            Checked )
            { ctlAwaitingConfirmation.Checked = false; }
        }

        public void OnCheckedChanged_ExcludeBounced(object sender,EventArgs eventargs)
        {
            if ( ctlExcludeBounced.
            Checked )
            { ctlBounced.Checked = false; }
        }

        public void OnCheckedChanged_ExcludeComplaints(object sender,EventArgs eventargs)
        {
            if ( ctlExcludeComplaints.
            Checked )
            { ctlComplaints.Checked = false; }
        }

        public void OnClickHelp(object sender,LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
        }

        /// <summary>
        /// Turns off the address text box. If every address type is checked, narrows the list to
        /// Primary alone (id 9873); a subset the user chose is left as it is.
        /// </summary>
        public void OnClickMissing(object sender,EventArgs eventargs)
        {
            ctlEmailAddress.
            Enabled = false;

            if ( CheckedListPanelEmail.IfAllChecked() )
            {
                CheckedListPanelEmail.
                UnCheckAll();
                CheckedListPanelEmail.
                CheckId(9873);
            }
        }

        /// <summary>
        /// Registered on the Address radio button; it is the only choice that reads the text box,
        /// so that is the only one that turns it on.
        /// </summary>
        public void OnClickNumber(object sender,EventArgs eventargs)
        {
            ctlEmailAddress.
            Enabled = true;
        }

        public void OnClickPresent(object sender,EventArgs eventargs)
        {
            ctlEmailAddress.
            Enabled = false;
        }

               /// <summary>
               /// Builds the controls in five layout columns: address choice, address type,
               /// subscription/bounce, complaint/opt-in, and unopened messages. The handlers are
               /// registered only after each control's default Checked value is set.
               /// </summary>
               public override void Prepare()
               {
               TrlCore_SqlTable_Committee               committeelogon;
               // The logged-on committee supplies the default unopened-message threshold set
               // further down.
               committeelogon = context.global.sqlcommitteeLogon;
               ExtDesk_Layout layout = base.Prepare_Prolog("E-Mail",ExtDesk_Icon.mail_find24);
               layout.
               OpenColumn();
               RadioButtonEmailAddress = layout.CreateRadioButton("Address");
               RadioButtonEmailAddress.
               RegisterClick(OnClickNumber);
               // Indents the text box under the Address button. The y offsets here and below only
               // space the controls vertically.
               layout.
               x += 15;
               ctlEmailAddress = layout.CreateTextBox(null);
               layout.
               y += 4;
               RadioButtonPresent = layout.CreateRadioButton("Present");
               RadioButtonPresent.
               RegisterClick(OnClickPresent);
               layout.
               y -= 6;
               RadioButtonMissing = layout.CreateRadioButton("Missing");
               RadioButtonMissing.
               RegisterClick(OnClickMissing);
               RadioButtonEmailAddress.
               Checked = true;
               layout.
               CloseColumn();

               layout.
               OpenColumn();

               // Both address types are added checked, so by default GetSql ORs together the
               // primary and alternate sub-clauses.
               CheckedListPanelEmail = layout.CreateCheckedListPanel_Or("Address Type",120,80);

               CheckedListPanelEmail.
               AddFull("Primary",9873,sqlvoter.EmailAddress,true);
               CheckedListPanelEmail.
               AddFull("Alternate",9907,sqlvoter.AltEmailAddress,true);

               layout.
               CloseColumn();

               layout.
               OpenColumn();
               // Subscribed starts ticked, so by default each sub-clause requires list flag = 1.
               ctlSubscribed = layout.CreateCheckBox("Subscribed",120);
               ctlSubscribed.
               Checked = true;
               layout.
               y -= 5;
               ctlNotSubscribed = layout.CreateCheckBox("Not Subscribed",120);
               ctlNotSubscribed.
               Checked = false;
               layout.
               y -= 5;
               ctlUnsubscribed = layout.CreateCheckBox("Unsubscribed",120);
               ctlUnsubscribed.
               Checked = false;
               layout.
               y -= 5;
               ctlBounced = layout.CreateCheckBox("Bounced",120);
               ctlBounced.
               Checked = false;
               layout.
               y -= 5;
               ctlExcludeBounced = layout.CreateCheckBox("Exclude Bounced",120);
               ctlExcludeBounced.
               Checked = false;
               layout.
               CloseColumn();

               layout.
               OpenColumn();

               ctlComplaints = layout.CreateCheckBox("Abuse Complaints",130);
               ctlComplaints.
               Checked = false;
               layout.
               y -= 5;
               ctlExcludeComplaints = layout.CreateCheckBox("Exclude Complaints",130);
               ctlExcludeComplaints.
               Checked = false;
               layout.
               y -= 5;

               ctlAwaitingConfirmation = layout.CreateCheckBox("Awaiting Opt-In",130);
               ctlAwaitingConfirmation.
               Checked = false;
               layout.
               y -= 5;
               ctlExcludeAwaitingConfirmation = layout.CreateCheckBox("Exclude Awaiting",130);
               ctlExcludeAwaitingConfirmation.
               Checked = false;

               layout.
               CloseColumn();

               layout.
               OpenColumn();
               // The condition combo and threshold box share one group; the threshold is read only
               // when the condition is not "<ignore>".
               layout.
               OpenGroup("Unopened Messages");
               ctlUnopenedMessageCondition = layout.CreateComboBox(null,155);

               ctlUnopenedMessageThreshold = layout.CreateIntegerBox(null,50);
               layout.
               CloseGroup();
               layout.
               CloseColumn();







               ctlUnopenedMessageCondition
               .
               Add("<ignore>",47182);
               // These ids reach GetSql's switch through the ExtCore_Enum_Condition casts, so they
               // must equal those enum values or GetSql throws.
               ctlUnopenedMessageCondition
               .
               Add("Less Than (<)",47183);
               ctlUnopenedMessageCondition
               .
               Add("Less Than or Equal (<=)",47184);
               ctlUnopenedMessageCondition
               .
               Add("Equal (=)",47185);
               ctlUnopenedMessageCondition
               .
               Add("Greater Than or Equal (>=)",47186);
               ctlUnopenedMessageCondition
               .
               Add("Greater Than (>)",47187);

               // Starts on "<ignore>", so no unopened-message term is added until the user picks a
               // comparison.
               ctlUnopenedMessageCondition.SetIndex_Id(47182);
               // Copies the committee's default value into the threshold box.
               ctlUnopenedMessageThreshold.Data = committeelogon.UnopenedMessagesDefault.Data;

               // Registered last, so setting the defaults above did not run the handlers.
               ctlAwaitingConfirmation.RegisterCheckedChanged(OnCheckedChanged_AwaitingConfirmation);
               ctlExcludeAwaitingConfirmation.RegisterCheckedChanged(OnCheckedChanged_ExcludeAwaitingConfirmation);
               ctlComplaints.RegisterCheckedChanged(OnCheckedChanged_Complaints);
               ctlExcludeComplaints.RegisterCheckedChanged(OnCheckedChanged_ExcludeComplaints);
               ctlBounced.RegisterCheckedChanged(OnCheckedChanged_Bounced);
               ctlExcludeBounced.RegisterCheckedChanged(OnCheckedChanged_ExcludeBounced);

               base.
               Prepare_Epilog();
               }


        /// <summary>
        /// Hides the zoom and selected-only buttons before calling PrepareAfter on the list panel.
        /// </summary>
        public override void Prepare_After()
        {
            CheckedListPanelEmail.ShowZoomButton = false;
            CheckedListPanelEmail.ShowSelectedOnlyButton = false;
            CheckedListPanelEmail.PrepareAfter();
        }

        }
    }
