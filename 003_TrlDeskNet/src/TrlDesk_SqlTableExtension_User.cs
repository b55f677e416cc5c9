/*
 * Opens user records: OpenExisting shows a TrlDesk_Card_User card for the id as an MDI form,
 * passing true and null as the launch arguments. Search and links are left to the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_User: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        // Narrows the base context; the cast throws InvalidCastException if the base holds another
        // type.
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_User
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_User sqluser
      )

    : base
      (
      context,
      sqluser
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_User sqluser
      {
      get
        {
        return (TrlCore_SqlTable_User) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_User form = new TrlDesk_Card_User(context, sqluser.panelformOwner);
      form.RecordID = intId;
      form.LaunchAsMDIForm(true, null);
      }
    }
  }
