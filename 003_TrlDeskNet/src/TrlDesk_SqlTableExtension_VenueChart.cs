/*
 * Opens venue chart records in a modal card whose data has to be prepared asynchronously first.
 * OpenExisting awaits PrepareAsync, then shows the dialog and frees the card.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_VenueChart: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_VenueChart
      (
      TrlCore_Context         context,
      TrlCore_SqlTable_VenueChart sqlvenuechart
      )

    : base
      (
      context,
      sqlvenuechart
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_VenueChart sqlvenuechart
      {
      get
        {
        return (TrlCore_SqlTable_VenueChart) this.sqltable;
        }
      }

    /// <summary>
    /// As an async void method, it returns to its caller at the first await that has not completed.
    /// The dialog appears only after PrepareAsync finishes, and the caller cannot await or observe
    /// that.
    /// </summary>
    public override async void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_VenueChart panelcard =
        new TrlDesk_Card_VenueChart
        (
        context,
        sqlvenuechart.panelformOwner
        );

      panelcard.RecordID = intId;

      // Run here first since it has asynchronous call.

      await panelcard.PrepareAsync();

      panelcard.LaunchAsModalDialog(); // Occurs HERE.
      panelcard.FreeResources();
      }
    }
  }
