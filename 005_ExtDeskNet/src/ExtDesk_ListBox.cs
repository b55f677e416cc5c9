using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;

/* Public methods (in alphabetical order)
===============
public ExtDesk_ListBox(ExtCore_Context context) :
public ExtDesk_ListBox(ExtCore_Context context, ExtCore_DescObj Dobj) :

public ExtDesk_ListBoxItem Add(string strText) :
public ExtDesk_ListBoxItem Add(string strText, string strSequence) :
public ExtDesk_ListBoxItem Add(string strText, int intId) :
public ExtDesk_ListBoxItem Add(string strText, string strSequence, int intId) :
public ExtDesk_ListBoxItem Add(string strText, string strSequence, int intId, object objTag) :

public void Clear() :
public ExtDesk_ContextMenuStrip CreateContextMenuStrip() :

protected override void Dispose(bool disposing) :

public int FindIndex(int intId) :
public int GetId() :
public ExtDesk_ListBoxItem GetItem() :
public ExtDesk_ListBoxItem GetItem(int intId) :
public object GetTag() :

public void OnControlProperties(object sender, EventArgs eventargs) :
public void RegisterSelectedIndexChanged(EventHandler eventhandler) :
public void SetIndex(int intId) :
public void SetupContextMenu() :
public void Wrap_SelectedIndexChanged(object sender, EventArgs eventargs) :
*/


public class ExtDesk_ListBox : ListBox {
    // Contextual constants
    public const int NoMatches = -1;

    // Properties
    public ExtCore_Context context { get; set; }

    /// <summary>
    /// Stays null when the single-argument constructor is used.
    /// </summary>
    public ExtCore_DescObj dobj { get; set; }

    private EventHandler EventHandler_SelectedIndexChanged { get; set; }
    private bool HandlerActive_SelectedIndexChanged { get; set; }
    /// <summary>
    /// Stays null until the first Add; a list that has never been filled is left null even after
    /// Clear, and FindIndex handles that case.
    /// </summary>
    public List<ExtDesk_ListBoxItem> ItemList { get; set; }

    /// <summary>
    /// This new property hides ListBox.Sorted, so the native sorting is never turned on; Add does
    /// the ordered insert itself.
    /// </summary>
    public bool Sorted { get; set; }


    /****************************************************************
    constructor:
       Input parms:

         context: global context

                  Contains .MainAppForm, which in this constructor is wrapped in an object
                  References this object via Property
                  Contains pointer to internal properties
    ****************************************************************/
    public ExtDesk_ListBox(ExtCore_Context context) {
        // Set listbox properties
        this.context = context;

        // ALLOCATE extension class, attach to this using Tag property
        base.Tag = new ExtDesk_Control_Extension(context, this);

        // Marks that no descriptor object was given, to keep this constructor consistent with the
        // two-argument one.
        dobj = null;

        // Runs after base.Tag holds the extension, because CreateContextMenuStrip writes to
        // Extension.
        SetupContextMenu();
    }

    public ExtDesk_ListBox(ExtCore_Context context, ExtCore_DescObj Dobj) {
        // Set listbox properties
        this.context = context;

        // ALLOCATE extension class, attach to this using Tag property
        base.Tag = new ExtDesk_Control_Extension(context, this);

        dobj = Dobj;

        SetupContextMenu();
    }


    // Pointer to internal control extension object
    public ExtDesk_Control_Extension Extension {
        get {
            // Always holds the extension object set in the constructor; callers' tags go through
            // the new Tag property instead.
            return (ExtDesk_Control_Extension)base.Tag;
        }
    }
    // End of Property definition section ****************************

    // Public accessor to internal extension Tag
    public object Tag {
        get {
            return Extension.Tag;
        }

        set {
            Extension.Tag = value;
        }
    }


    /**********************************************************************
    Interface Method: Add

    Add an item to the list
    *********************************************************************/
    public ExtDesk_ListBoxItem Add(string strText) {
        // Gives an id of 0, so an item added this way cannot be told apart by FindIndex from other
        // id-0 items.
        return Add(strText, 0);
    }

    /**********************************************************************
    Interface Method: Add

    Add an item to the list
    *********************************************************************/
    public ExtDesk_ListBoxItem Add(string strText, string strSequence) {
        return Add(strText, strSequence, 0);
    }

    /**********************************************************************
    Interface Method: Add

    Add an item to the list
    *********************************************************************/
    public ExtDesk_ListBoxItem Add(string strText, int intId) {
        // A null sequence makes a sorted list sort by the text.
        return Add(strText, null, intId);
    }

    /**********************************************************************
    Interface Method: Add

    Add an item to the list
    *********************************************************************/
    public ExtDesk_ListBoxItem Add(string strText, string strSequence, int intId) {
        return Add(strText, strSequence, intId, null);
    }

    /**********************************************************************
    Interface Method: Add

    Add an item to the list
    *********************************************************************/
    public ExtDesk_ListBoxItem Add(string strText, string strSequence, int intId, object objTag) {
        ExtDesk_ListBoxItem listboxitem = new(context, strText, intId, objTag);

        // On first add, allocate the list
        ItemList ??= [];

        // See if to use for sorting
        if (Sorted) {
            // When no sequence is given, the display text becomes the sort key.
            if (strSequence == null) {
                strSequence = strText;
            }

            listboxitem.Sequence = strSequence;

            // See if to sort
            int intListIndex;
            // Linear scan for the first key that is strictly greater; equal keys keep their
            // insertion order. For example, keys A,C plus B gives index 1.
            for (intListIndex = 0; intListIndex < ItemList.Count; intListIndex++) {
                if (string.Compare(ItemList[intListIndex].Sequence, strSequence) > 0) {
                    break;
                }
            }

            // Insert at the find list position
            ItemList.Insert(intListIndex, listboxitem);

            // Insert visible object at the same index
            Items.Insert(intListIndex, listboxitem);
        } else {
            // Add at end of list
            ItemList.Add(listboxitem);

            // Add to visible list
            Items.Add(listboxitem);
        }

        return listboxitem;
    }

    /**********************************************************************
    Interface Method: Clear

    Initialize list
    *********************************************************************/
    public void Clear() {
        Items.Clear();

        // ItemList may still be null if nothing was ever added.
        ItemList?.Clear();
    }

    public ExtDesk_ContextMenuStrip CreateContextMenuStrip() {
        // Store reference to context menu
        ExtDesk_ContextMenuStrip contextmenustrip = new(context);

        // If in developer mode, give option to edit layout on the fly
        if (context.global.Developer) {
            // The menu item is kept on the extension so other code can reach it later.
            Extension.menuitemProperties = contextmenustrip.CreateMenuItem("[Internal] ListBox Properties...", null, OnControlProperties);
            Extension.menuitemProperties.Image = ExtDesk_Icon.properties16;
        }

        return contextmenustrip;
    }

    protected override void Dispose(bool disposing) {
        // Dispose can be called more than once; repeat calls return here so Deregister runs only
        // once.
        if (IsDisposed) {
            return;
        }

        if (disposing) {
            // Dispose of resourced used by control extension
            Extension.Deregister();

            // Deregister event handlers
            if (HandlerActive_SelectedIndexChanged) {
                // Detatch delegate from event handler
                EventHandler_SelectedIndexChanged = null;

                // Remove wrapper from event handler
                SelectedIndexChanged -= new EventHandler(Wrap_SelectedIndexChanged);
                HandlerActive_SelectedIndexChanged = false;
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the first position whose ID matches, or NoMatches; with duplicate ids, later items
    /// are never found.
    /// </summary>
    public int FindIndex(int intId) {
        // Exit on no list
        if (ItemList == null) {
            return NoMatches;
        }

        for (int intListIndex = 0; intListIndex < ItemList.Count; intListIndex++) {
            // The index is valid for Items only because Add inserts into both lists at the same
            // position.
            if (ItemList[intListIndex].ID == intId) {
                return intListIndex;
            }
        }

        return NoMatches;
    }

    /**********************************************************************
    Interface Method: GetId

    Return the id of the selected item

    Assumes that it is not the case that no item has been selected
    *********************************************************************/
    public int GetId() {
        // Throws when nothing is selected, because SelectedIndex is -1; check GetItem for null
        // first.
        return ItemList[SelectedIndex].ID;
    }

    /**********************************************************************
    Interface Method: GetItem

    Return a pointer to the currently selected item
    *********************************************************************/
    public ExtDesk_ListBoxItem GetItem() {
        // If no selections have been made, return null
        if (SelectedIndex == NoMatches) {
            // -1 means nothing is selected.
            return null;
        }

        // Reads the visible Items, while GetId and GetTag read ItemList; this only matches while
        // both lists stay aligned.
        return (ExtDesk_ListBoxItem)Items[SelectedIndex];
    }

    public ExtDesk_ListBoxItem GetItem(int intId) {
        int intItemIndex = FindIndex(intId);
        if (intItemIndex == NoMatches) {
            return null;
        }

        return (ExtDesk_ListBoxItem)Items[intItemIndex];
    }

    /**********************************************************************
    Interface Method: GetTag

    Return the tag of the selected value
    *********************************************************************/
    public object GetTag() {
        // Like GetId, this throws when SelectedIndex is -1.
        return ItemList[SelectedIndex].Tag;
    }

    public void OnControlProperties(object sender, EventArgs eventargs) {
        // Instantiate modal Edit Layout dialog
        ExtDesk_Compact_PropertyGrid dialogEdit = new(context, (ExtDesk_Form)TopLevelControl, this);
        dialogEdit.LaunchAsModalDialog();
        dialogEdit.FreeResources();
    }

    /**********************************************************************
    method: RegisterSelectedIndexChanged

    Allows one event handler to be saved to this instance of the control
    *********************************************************************/
    public void RegisterSelectedIndexChanged(EventHandler eventhandler) {
        if (HandlerActive_SelectedIndexChanged) {
            // Only one handler may be registered per control, so a second call throws.
            throw new ExtCore_Exception(null);
        }

        EventHandler_SelectedIndexChanged = (EventHandler)Delegate.Combine(EventHandler_SelectedIndexChanged, eventhandler);
        SelectedIndexChanged += new EventHandler(Wrap_SelectedIndexChanged);
        HandlerActive_SelectedIndexChanged = true;
    }

    /**********************************************************************
    Interface Method: SetIndex

    Set the selected item using the id
    *********************************************************************/
    public void SetIndex(int intId) {
        // If an illegal id, this will set to nothing selected
        SelectedIndex = FindIndex(intId);
    }

    public void SetupContextMenu() {
        if (context.global.Developer) {
            this.SetContextMenuStrip(CreateContextMenuStrip());
        }
    }

    /**********************************************************************
    Interface Method: Wrap_SelectedIndexChanged

    Interface Events: SelectedIndexChanged
    *********************************************************************/
    public void Wrap_SelectedIndexChanged(object sender, EventArgs eventargs) {
        // Lets code change the selection without running the registered handler.
        if (Extension.SkipEventProcessing) {
            return;
        }

        try {
            // Call registered event handler
            EventHandler_SelectedIndexChanged(sender, eventargs);
        } catch (Exception exceptionCaught) {
            // While a shutdown is pending, the exception is passed on to the caller instead of
            // being reported here.
            if (context.global.ShutdownRequested_UnableToReconnect) {
                throw;
            }

            ExtCore_Util.ProcessException_Core(context, exceptionCaught);
        }
    }
}
