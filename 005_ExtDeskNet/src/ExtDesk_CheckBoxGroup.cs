/*
 * A group that keeps at most one member checked: when a member becomes checked, every other
 * checked member is cleared without firing its events. Also defines an abstract indexed collection
 * of list box items and the enumerator that walks it. The enumerator starts before the first item
 * and reads the count again on every step.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_CheckBoxGroup
  {
    public ExtCore_Context context {get; set;}
    public ExtCore_ArrayList CheckBoxes {get; set;}

    public ExtDesk_CheckBoxGroup(ExtCore_Context context)
    {
      this.context = context;
      CheckBoxes = new ExtCore_ArrayList(context);
    }

    /// <summary>
    /// Links the check box back to this group and hooks its checked-changed chain, so the group
    /// reacts to later clicks.
    /// </summary>
    public void Add(ExtDesk_CheckBox checkbox)
    {
      CheckBoxes.Add(checkbox);
      checkbox.checkboxgroup = this;
      checkbox.RegisterCheckedChanged(OnCheckedChanged);
    }

    public void OnCheckedChanged(object sender, System.EventArgs evArgs)
    {
      ExtDesk_CheckBox checkboxchanging = (ExtDesk_CheckBox) sender;

      // Unchecking does nothing, so the group can end up with no member checked.
      if (checkboxchanging.Checked == false)
      {
        return;
      }

      ExtDesk_CheckBox checkbox;

      for (int x = 0; x < CheckBoxes.Count; x++)
      {
        checkbox = (ExtDesk_CheckBox) CheckBoxes[x];

        if (checkbox == checkboxchanging)
          continue;

        if (checkbox.Checked)
        {
          // Clearing without firing events stops the other members from running their handlers and
          // calling back into this method.
          checkbox.SetCheckedWithoutFiringEvents(false);
        }
      }
    }
  }

  /// <summary>
  /// Subclasses supply the count and item lookup. The indexer, Count and enumeration all go through
  /// those two methods.
  /// </summary>
  public abstract class ExtDesk_CheckedItemCollection : System.Collections.IEnumerable
  {
    public abstract int GetCount();
    public abstract ExtDesk_ListBoxItem GetItem(int intIndex);

    public ExtDesk_ListBoxItem this[int Index]
    {
      get { return GetItem(Index); }
    }

    public int Count
    {
      get { return GetCount(); }
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
      return new ExtDesk_CheckedItemCollectionEnumerator(this);
    }
  }

  public class ExtDesk_CheckedItemCollectionEnumerator : System.Collections.IEnumerator
  {
    public ExtDesk_CheckedItemCollection Owner {get; set;}
    /// <summary>
    /// Starts at -1 so that the first MoveNext moves to index 0.
    /// </summary>
    public int Position {get; set;} = -1;

    public ExtDesk_CheckedItemCollectionEnumerator(ExtDesk_CheckedItemCollection checkeditemcollection)
    {
      Owner = checkeditemcollection;
    }

    public object Current
    {
      get
      {
        return Owner[Position];
      }
    }

    /// <summary>
    /// Count is read again on each call. For an empty collection the first call moves Position to 0
    /// and returns false.
    /// </summary>
    public bool MoveNext()
    {
      Position++;

      if (Position < Owner.Count)
        return true;

      return false;
    }

    public void Reset()
    {
      Position = -1;
    }
  }
}
