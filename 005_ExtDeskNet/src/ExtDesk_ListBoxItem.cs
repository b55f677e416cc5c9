/*
 * Represents one entry of a list control: display text plus an integer ID, an optional string code
 * and two free-form tags, along with checked, selectable and filtering flags. A list control shows
 * each entry through ToString, which appends ValueText only while the entry is checked. CompareTo
 * orders entries by Text, and Checkpoint copies the current checked state into Checkpoint_Checked.
 */
using System;
using ExtCore;

namespace ExtDeskNet;

/* Public methods (in alphabetical order)
===============
public int CompareTo(object objValue) :
public void Checkpoint():
public string GetDescription() :

public override string ToString()       : Override to display in list control
*/




/******************************************************************************
ListBoxItem class
******************************************************************************/
public class ExtDesk_ListBoxItem : IComparable {

    // Attributes
    public ExtCore_Context context { get; set; }
    public int ImageIndex { get; set; } = -1;
    public bool Checked { get; set; }
    public bool Checkpoint_Checked { get; set; }
    public bool CheckpointSecondary_Checked { get; set; }
    public string Code { get; set; }
    public bool FilterOut { get; set; }
    public int ID { get; set; }
    public bool IncludeWhenSelectingAll { get; set; } = true;
    public bool Modified { get; set; }
    public bool Option1 { get; set; }

    public bool Selectable { get; set; } = true;
    public string Sequence { get; set; }
    public object Tag { get; set; }
    public object Tag2 { get; set; }
    public string Text { get; set; }
    public string ValueText { get; set; }  // If checked, appended to end of Text display


    /// <summary>
    /// Every constructor sets ValueText to empty and Code explicitly, so ToString adds no suffix
    /// until a value text is assigned; the overloads differ only in whether ID, Code and Tag are
    /// supplied.
    /// </summary>
    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, int intId, object objValue) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = intId;
        Code = null;
        Tag = objValue;
    }

    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, object objValue) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = 0;
        Code = null;
        Tag = objValue;
    }

    /// <summary>
    /// This overload and the next differ only in the type of the third argument, an int ID here
    /// versus a string code there; Tag stays null.
    /// </summary>
    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, int intId) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = intId;
        Code = null;
    }

    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, string strCode) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = 0;
        Code = strCode;
    }

    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, int intId, string strCode) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = intId;
        Code = strCode;
    }

    public ExtDesk_ListBoxItem(ExtCore_Context context, string strText, int intId, string strCode, object objTag) {
        this.context = context;
        Text = strText;
        ValueText = "";
        ID = intId;
        Code = strCode;
        Tag = objTag;
    }


    // End of Attribute section *******************************************************


    /**********************************************************************
    Property Definitions
    *********************************************************************/
    public int TagAsInteger {
        get {
            // Unboxes Tag, so Tag must hold a boxed int; null or any other type throws at runtime.
            return (int)Tag;
        }
    }

    public int Tag2AsInteger {
        get {
            return (int)Tag2;
        }
    }
    // End of Property Section **********************************************


    /**********************************************************************
    Interface Method: CompareTo
    *********************************************************************/
    public int CompareTo(object objValue) {
        // Assumes the other object is an ExtDesk_ListBoxItem, since the cast throws otherwise;
        // ordering follows the culture-sensitive string comparison of the two Text values.
        string strCompare = ((ExtDesk_ListBoxItem)objValue).Text;
        return Text.CompareTo(strCompare);
    }

    public void Checkpoint() {
        // Only Checked is copied here; CheckpointSecondary_Checked is left unchanged.
        Checkpoint_Checked = Checked;
    }

    /**********************************************************************
    Interface Method: GetDescription
    *********************************************************************/
    public string GetDescription() {
        // For Text "Red" and ID 3 this gives "Red [3]".
        return Text + " [" + ID + "]";
    }

    public override string ToString() {
        string strReturn = Text;
        // For Text "Size" with ValueText "10", the list shows "Size (10)" when checked and plain
        // "Size" when unchecked.
        if (Checked && ValueText != "") {
            strReturn += " (" + ValueText + ")";
        }
        return strReturn;
    }
}
