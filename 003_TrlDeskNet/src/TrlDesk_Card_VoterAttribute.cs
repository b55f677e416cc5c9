/*
 * Edit card for a single voter attribute record, bound to its own TrlCore_SqlTable_VoterAttribute
 * as sqltable. PrepareControls lays out four groups; several controls exist only for developers, a
 * particular user, or folder attributes, so they may remain null. The web sequence box is enabled
 * only while Display on web site or the canvassing-script box is checked, both at load and through
 * a shared CheckedChanged handler. The insert and update hooks set the global Favorables,
 * PetitionsSigned and Targeted attribute lists to null depending on which flags or web fields are
 * involved.
 */
using System;

using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

using Control = System.Windows.Forms.Control;

namespace TrlDeskNet
{
public class TrlDesk_Card_VoterAttribute : TrlDesk_Panel_Card
{
public ExtDesk_CheckBox ctlCanvassingScript { get; set; }
public ExtDesk_CheckBox ctlFavorablesIndicator { get; set; }
public ExtDesk_CheckBox ctlIsFolder { get; set; }
public ExtDesk_CheckBox ctlPetitionsSigned { get; set; }
public ExtDesk_CheckBox ctlSystemUse { get; set; }
public ExtDesk_CheckBox ctlTargetAudience { get; set; }
public ExtDesk_CheckBox ctlWebEnabled { get; set; }
public ExtDesk_IntegerBox ctlWebSequence { get; set; }
public ExtDesk_RichTextBox ctlNote { get; set; }
public ExtDesk_TextBox ctlName { get; set; }
public ExtDesk_TextBox ctlParent { get; set; }
public ExtDesk_TextBox ctlShortName { get; set; }
public ExtDesk_TextBox ctlWebLabel { get; set; }
public ExtDesk_TreeGridNode Treegridnode { get; set; }

public TrlCore_SqlTable_VoterAttribute sqlvoterattribute { get; set; }

/// <summary>
/// Sets the window id and preference version, hides the Save button, and makes the attribute table
/// the card's sqltable.
/// </summary>
public TrlDesk_Card_VoterAttribute (TrlCore_Context context, Control controlOwner) : base(context, controlOwner) // Constructor
{
sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

WindowId = 52099;
WindowPreferenceVersion = 4;
ShowSaveButton = false;

sqltable = sqlvoterattribute;
}

/// <summary>
/// Clears only the lists whose flag is set on the inserted record. For example, a new attribute
/// with only TargetAudience true clears AttributeList_Targeted alone.
/// </summary>
public override void Insert_After (ExtCore_SqlConn sqlconn)
{
if ( sqlvoterattribute.FavorablesIndicator.Data )
{
context.global.AttributeList_Favorables = null;
}
if ( sqlvoterattribute.PetitionsSigned.Data )
{
context.global.AttributeList_PetitionsSigned = null;
}
if ( sqlvoterattribute.TargetAudience.Data)
{
context.global.AttributeList_Targeted = null;
}
}

/// <summary>
/// Shared by both checkboxes. ctlCanvassingScript exists only for folder attributes, hence the null
/// check.
/// </summary>
public void OnCheckedChanged_WebEnabled (object sender, EventArgs evArgs)
{
bool blnWebFields = false;

if ( ctlWebEnabled.Checked )
{
blnWebFields = true;
}
if (ctlCanvassingScript != null)
{
if (ctlCanvassingScript.Checked)
{
blnWebFields = true;
}
}

if ( blnWebFields)
{
ctlWebSequence.Enabled = true;
// Defaults are filled only when the label is empty: the sequence is set to 1000 and flagged
// Modified, and the label is copied from the full name. An existing label and sequence are left
// unchanged.
if ( ctlWebLabel.Text == "" )
{
ctlWebSequence.Data = 1000;
ctlWebSequence.Modified = true;
ctlWebLabel.Assign(ctlName.Text);
}
}

else
{
// Disabling the box keeps whatever sequence and label values are already present.
ctlWebSequence.Enabled = false;
}
}

protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
SupportsResizing = true;

layout.OpenColumn();

// First column

ExtDesk_GroupBox groupselectfilter = layout.OpenGroup("Attribute Name");
ctlName = layout.CreateInfoBox("Full Name", 300, sqlvoterattribute.AttributeName);
ctlShortName = layout.CreateTextBox("Short Tag Name", 300, sqlvoterattribute.ShortName, true);
if ( context.global.Developer )
{
ctlParent = layout.CreateInfoBox("[Internal] Parent", 300, 255);
// For every attribute except id 1, the parent's description is read by AttributeParentId into the
// developer-only Parent box.
if ( sqlvoterattribute.AttributeId.Data != 1 )
{
TrlCore_SqlTable_VoterAttribute sqlattribute = new TrlCore_SqlTable_VoterAttribute(context);
sqlattribute.SelectColumn(sqlattribute.AttributeId);
sqlattribute.SelectColumn(sqlattribute.AttributeName);
sqlattribute.SqlRead(null, sqlvoterattribute.AttributeParentId.Data);
ctlParent.Text = sqlattribute.GetDescription();
}
}
layout.CloseGroup(); // Group boxes

ExtDesk_GroupBox groupselectnote = layout.OpenGroup("Note");
ctlNote = layout.CreateRichTextBox(405, 80, sqlvoterattribute.Note);
layout.CloseGroup();

ExtDesk_GroupBox groupwebsite;
// For a folder attribute the group title mentions mobile canvassing, and only then is the
// canvassing-script checkbox created below.
if ( sqlvoterattribute.IsFolder.Data )
{
groupwebsite = layout.OpenGroup("Web Site / Mobile Canvassing");
}
else
{
groupwebsite = layout.OpenGroup("Web Site");
}
ctlWebEnabled = layout.CreateCheckBox("Display on web site", 150, sqlvoterattribute.WebEnabled);
if ( sqlvoterattribute.IsFolder.Data ) // If attribute is a folder.
{
// Pulls the canvassing checkbox 5 units up, closer to the web-enabled checkbox.
layout.y -= 5;
ctlCanvassingScript = layout.CreateCheckBox("This attribute folder contains a script for the mobile canvassing application.", 400, sqlvoterattribute.CanvassingScript);
}
ctlWebSequence = layout.CreateIntegerBox("Display Sequence", 60, sqlvoterattribute.WebSequence);
ctlWebLabel = layout.CreateTextBox("Display Label", 300, sqlvoterattribute.WebLabel, true);
layout.CloseGroup(); // Group boxes

ExtDesk_GroupBox groupselectother = layout.OpenGroup("Other");
ctlTargetAudience = layout.CreateCheckBox("Target audience", 200, sqlvoterattribute.TargetAudience);
ctlFavorablesIndicator = layout.CreateCheckBox("Used as a Favorables Indicator", 200, sqlvoterattribute.FavorablesIndicator);
ctlPetitionsSigned = layout.CreateCheckBox("Used as a Petitions Signed Indicator", 300, sqlvoterattribute.PetitionsSigned);
if ( context.global.Developer )
{
ctlSystemUse = layout.CreateCheckBox("[Internal] System Use", 150, sqlvoterattribute.SystemUse);
// The Is-Folder checkbox appears only for a developer whose UserId is 5; for anyone else
// ctlIsFolder stays null.
if (context.global.UserId == 5)
{
ctlIsFolder = layout.CreateCheckBox("[Internal] Is-Folder", 150, sqlvoterattribute.IsFolder);
}

}
layout.CloseGroup(); // Group boxes

layout.CloseColumn();

// Gives the four groups equal widths. Then only the Note group is anchored on all sides, so it
// alone grows vertically with the window.
layout.SyncWidths(groupselectfilter, groupselectnote, groupwebsite, groupselectother);

groupselectfilter.AnchorAllButBottom();
groupselectnote.AnchorAllSides();
groupwebsite.AnchorAllButTop();

ctlName.AnchorLeftRight();
ctlShortName.AnchorLeftRight();
ctlNote.AnchorAllSides();
ctlWebLabel.AnchorLeftRight();

// Repeats the handler's test to set the initial state: the sequence box starts disabled when
// neither checkbox is checked on load.
bool blnWebFields = false;

if ( ctlWebEnabled.Checked )
{
blnWebFields = true;
}
if (ctlCanvassingScript != null)
{
if (ctlCanvassingScript.Checked)
{
blnWebFields = true;
}
}
if (!blnWebFields)
{
ctlWebSequence.Enabled = false;
}

// Handlers are registered only after the initial enable state has been set.
ctlWebEnabled.RegisterCheckedChanged(OnCheckedChanged_WebEnabled);
if ( ctlCanvassingScript != null )
{
ctlCanvassingScript.RegisterCheckedChanged(OnCheckedChanged_WebEnabled);
}
}

/// <summary>
/// Clears a list for each of the three flags that is checked at save time. A flag that is unchecked
/// clears nothing here.
/// </summary>
public override void Update_Before (ExtCore_SqlConn sqlconn)
{
if ( ctlFavorablesIndicator.Checked )
{
context.global.AttributeList_Favorables = null;
}
if ( ctlPetitionsSigned.Checked )
{
context.global.AttributeList_PetitionsSigned = null;
}
if ( ctlTargetAudience.Checked )
{
context.global.AttributeList_Targeted = null;
}
}

public override void Update_After (ExtCore_SqlConn sqlconn)
{
// Compares WebEnabled with its checkpoint and checks the modified state of the sequence and label.
// If any of them changed, all three global lists are cleared, whatever the three flags say.
if ( ctlWebEnabled.Checked == ctlWebEnabled.Checkpoint_Checked && ctlWebSequence.Modified == false && ctlWebLabel.Modified == false )
{
return; // Exit if web data elements have not been modified.
}

context.global.AttributeList_Favorables = null;
context.global.AttributeList_PetitionsSigned = null;
context.global.AttributeList_Targeted = null;
}

public override void VerifyParameters ()
{
return;
}

}
}
