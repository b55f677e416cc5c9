/*
 * Opens venue records. OpenExisting builds a TrlDesk_Card_Venue owned by the table's panel form,
 * sets the record id, and launches it through the one-argument LaunchAsMDIForm overload with null.
 * Search and links are left to the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_Venue: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_Venue
      (
      TrlCore_Context         context,
      TrlCore_SqlTable_Venue sqlvenue
      )

    : base
      (
      context,
      sqlvenue
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_Venue sqlvenue
      {
      get
        {
        return (TrlCore_SqlTable_Venue) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_Venue formcard =
        new TrlDesk_Card_Venue
        (
        context,
        sqlvenue.panelformOwner
        );

      formcard.RecordID = intId;

      formcard.LaunchAsMDIForm(null);
      }
    }
  }
