/*
 * Opens venue space records in a modal TrlDesk_Card_VenueSpace card for the given id. It blocks
 * until the card closes, then frees its resources. Nothing is copied back into the grid, and
 * search and links come from the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_VenueSpace: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_VenueSpace
      (
      TrlCore_Context         context,
      TrlCore_SqlTable_VenueSpace sqlvenuespace
      )

    : base
      (
      context,
      sqlvenuespace
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_VenueSpace sqlvenuespace
      {
      get
        {
        return (TrlCore_SqlTable_VenueSpace) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_VenueSpace formcard =
        new TrlDesk_Card_VenueSpace
        (
        context,
        sqlvenuespace.panelformOwner
        );

      formcard.RecordID = intId;

      formcard.LaunchAsModalDialog(); // Occurs HERE.
      formcard.FreeResources();
      }
    }
  }
