/*
 * Gives the transfer-in table a search object and nothing more. GetSearch returns a
 * TrlDesk_Search_TransferIn bound to the table. OpenExisting and RegisterLinks are empty
 * overrides, so opening a row does nothing.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_TransferIn: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_TransferIn
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_TransferIn sqltransferin
      )

    : base
      (
      context,
      sqltransferin
      )

    // Constructor.

      {
      // Calls the empty override below, so no column is registered as a link.
      RegisterLinks();
      }

    public TrlCore_SqlTable_TransferIn sqltransferin
      {
      get
        {
        return (TrlCore_SqlTable_TransferIn) this.sqltable;
        }
      }

    public override object GetSearch() // overridden
      {
      TrlDesk_Search_TransferIn search =
        new TrlDesk_Search_TransferIn(context);

      search.sqltransferin = sqltransferin;

      return search;
      }

    public override void OpenExisting // empty.
      (
      int intRow,
      int intId
      )
      {
      }

    public override void RegisterLinks() // empty.
      {
      }
    }
  }
