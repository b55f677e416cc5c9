namespace ExtDeskNet;

/* Public methods (in alphabetical order)
===============
protected ExtDesk_ListBoxItemCollection()

public abstract void                Add(ExtDesk_ListBoxItem listboxitem) :
public abstract void                Clear():
public abstract int                 GetCount():
public abstract ExtDesk_ListBoxItem GetItem(int intIndex) :
public abstract void                Insert(int intIndex, ExtDesk_ListBoxItem listboxitem) :
public abstract void                RemoveAt(int intIndex):
*/


public abstract class ExtDesk_ListBoxItemCollection {
    /// <summary>
    /// Protected so that only derived classes can create a collection.
    /// </summary>
    protected ExtDesk_ListBoxItemCollection() { }


    // Properties
    public ExtDesk_ListBox VirtualOwner { get; set; }

    public int Count {
        get {
            // Passes straight through to the derived class's GetCount.
            return GetCount();
        }
    }


    public abstract void Add(ExtDesk_ListBoxItem listboxitem);

    public abstract void Clear();

    public abstract int GetCount();

    public abstract ExtDesk_ListBoxItem GetItem(int intIndex);

    public abstract void Insert(int intIndex, ExtDesk_ListBoxItem listboxitem);

    public abstract void RemoveAt(int intIndex);
}
