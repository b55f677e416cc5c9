/*
 * Fills blank city, state and county fields of included addresses from the zip code table. When
 * the filled-in values make an address a duplicate of an existing one, it is merged into that one.
 * ActionProcess loads the needed columns and walks the address rows from last to first. For each
 * eligible row it looks up the first five zip characters, copies only the blank fields, and checks
 * whether another address now has the same key. It then either merges into that address and
 * deletes the local row, or saves the row in its own audit transaction. The progress text reports
 * processed, updated and merged counts as the loop runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
public class TrlDesk_Compact_SetCityStateCountyUsingZipCode : TrlDesk_Panel_Process
  {
    private ExtDesk_DataGridUnit DataGridUnit
      { get;
        set;
      }

    private TrlCore_SqlTable_Address sqladdress
      { get;
        set;
      }

    private TrlCore_SqlTable_ZipCode sqlzipcode
      { get;
        set;
      }
  //
  // +******************************************************************
  // ***
  // *** Constructor
  // ***
  // +******************************************************************
  //
  public TrlDesk_Compact_SetCityStateCountyUsingZipCode(TrlCore_Context context, ExtDesk_Form frmPar, ExtDesk_DataGridUnit DataGridUnit): base(context, frmPar)
    { sqlzipcode = new TrlCore_SqlTable_ZipCode(context, true);
      WindowId = 51858;
      WindowPreferenceVersion = 1;
      this.DataGridUnit = DataGridUnit;
      // The grid's table must be an address table; otherwise the cast throws.
      sqladdress = (TrlCore_SqlTable_Address)DataGridUnit.sqltable;
    }
//
  // +******************************************************************
  // ***
  // *** ActionProcess
  // ***
  // +******************************************************************
//
  public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    { bool boolFirstExecution = true;
      bool boolUpdate, boolAssigned, boolEdited;
      int intRowId = 0;
      int intCount = 0;
      int intCount_Found = 0;
      int intCount_Updated = 0;
      int intProgressStep = 1;
      int intResult;
      string strZipCode;
      StringBuilder stringbuilderStatistics = new StringBuilder(150);
      ExtCore_SqlConn conn = null;
      // The empty check uses the view's row count, while the loop below walks the underlying data
      // table rows.
      if (sqladdress.ViewRowCount == 0)
        { MessageBox.Show("This operation updates addresses in current list, but the list is empty.  Operation ignored.");
          return DialogResult.Cancel;
        }
      DialogResult dialogresultIntent = ExtDesk_MessageBox.VerifyIntent(this, sqladdress.GetIncludedCount().ToString() + " addresses may be updated.");
      if (dialogresultIntent == DialogResult.Cancel) return DialogResult.Cancel;
      sqladdress.EnsureDataPresentOpen();
      sqladdress.EnsureSelected(sqladdress.AddressId);
      sqladdress.EnsureSelected(sqladdress.State);
      sqladdress.EnsureSelected(sqladdress.City);

      sqladdress.EnsureSelected(sqladdress.Street);
      sqladdress.EnsureSelected(sqladdress.Street2);
      sqladdress.EnsureSelected(sqladdress.Street3);
      sqladdress.EnsureSelected(sqladdress.County);
      sqladdress.EnsureSelected(sqladdress.ZipCode);
      sqladdress.EnsureDataPresentClose();
      if (sqladdress.EnsureDataPresentCancelled) return DialogResult.Cancel;
      // Two helper tables select only the id. sqladdress_alt re-reads the current row by id, and
      // sqladdress_wip looks for a duplicate by address key.
      TrlCore_SqlTable_Address sqladdress_wip = new TrlCore_SqlTable_Address(context);
      sqladdress_wip.SelectColumn(sqladdress_wip.AddressId);
      TrlCore_SqlTable_Address sqladdress_alt = new TrlCore_SqlTable_Address(context);
      sqladdress_alt.SelectColumn(sqladdress_alt.AddressId);
      TrlCore_AddressMerge sqladdressmerge = new TrlCore_AddressMerge(context);
      ProgressOpen(sqladdress.dtable.Rows.Count);
      try
        { for (intRowId = sqladdress.dtable.Rows.Count - 1; intRowId >= 0; intRowId--)
            { intResult = sqladdress.GetData(intRowId);
              if (intResult != 0) continue;
              if (!sqladdress.RowIncluded) continue;
              intCount++;
              if (boolFirstExecution)
                { intProgressStep = TrlCore_Util.GetProgressStep(context, sqladdress.dtable.Rows.Count, context.@global.Developer);
                  boolFirstExecution = false;
                }
              // step the Progress Bar
              if (intCount % intProgressStep == 0)
                { stringbuilderStatistics.AppendFormat("{0} addresses processed, {1} addresses updated, {2} addresses merged.", ExtCore_Int32.GetFormatted(context, intCount), ExtCore_Int32.GetFormatted(context, intCount_Updated), ExtCore_Int32.GetFormatted(context, intCount_Found));
                  ProgressStep(intProgressStep);

                  ProgressMessage(stringbuilderStatistics.ToString());
                  stringbuilderStatistics.Length = 0;
                  if (intRowId < 10000)
                    boolFirstExecution = true;
                }
              if (ProgressCancel) break;
              // conn is null until BeginAuditTran fills it through its ref parameter. A nonzero
              // result skips the row.
              intResult = sqladdress_alt.SqlReadConditional(conn, sqladdress.AddressId.Data);
              if (intResult != 0) continue;
              if (sqladdress.ZipCode.Text == "") continue;
              // A row whose three fields are all filled has nothing to gain from the lookup.
              if (sqladdress.City.Text != "" && sqladdress.State.Text != "" && sqladdress.County.Text != "") continue;
              // Zip+4 values are cut to their first five characters, so "12345-6789" is looked up
              // as "12345".
              strZipCode = ExtCore_String.Truncate(context, sqladdress.ZipCode.Text, 5);
              sqlzipcode.Conditional = true;
              intResult = sqlzipcode.Read(conn, strZipCode);
              sqlzipcode.Conditional = false;
              if (intResult != 0) continue;
              boolEdited = false;
              boolUpdate = false;
              if (sqladdress.City.Text == "") 
                { sqladdress.City.Text = sqlzipcode.City.Text;
                  boolEdited = true;
                  boolUpdate = true;
                }
              if (sqladdress.State.Text == "")
                { sqladdress.State.Text = sqlzipcode.State.Text;
                  boolEdited = true;
                  boolUpdate = true;
                }
              // A blank county is replaced only by a nonblank one. That sets boolEdited but not
              // boolUpdate.
              if (sqladdress.County.Text == "")
                { if (sqlzipcode.County.Text != "")
                   { sqladdress.County.Text = sqlzipcode.County.Text;
                     boolEdited = true;
                   }
                }
              if (!boolEdited) continue; // nothing to update from zip code table
              boolAssigned = false;
              // The duplicate lookup runs only when city or state changed, because county is not
              // part of the key passed to Read. A county-only edit goes straight to the update
              // branch.
              if (boolUpdate)
                { sqladdress_wip.Conditional = true;
                  // Prefer the pre-existing Address Id to the one being updated
                  intResult = sqladdress_wip.Read(null, sqladdress.NationCode.Text, sqladdress.State.Text, sqladdress.City.Text, sqladdress.Street.Text, sqladdress.Street2.Text, sqladdress.Street3.Text, sqladdress.ZipCode.Text);
                  sqladdress_wip.Conditional = false;
                  if (intResult == 0)
                    { if (sqladdress_wip.AddressId.Data != sqladdress.AddressId.Data)
                        boolAssigned = true;
                    }
                }
              if (boolAssigned)
                { sqladdressmerge.Merge_ById(null, sqladdress_wip.AddressId.Data, sqladdress.AddressId.Data);
                  sqladdress.drow.Delete();
                  intCount_Found++;
                }
                
              else
                { sqladdress.BeginAuditTran(ref conn, 44697, sqladdress.AddressId.Data,  "Set City/State/County: " + sqladdress.GetDescription());
                  sqladdress.SqlUpdate(conn, sqladdress.AddressId.Data);
                  sqladdress.CommitAuditTran(ref conn);
                  sqladdress.SetData();
                  intCount_Updated++;
                }
            }
        }
      finally
        { ProgressClose();
        }
    // intCount_Found counts merges, not zip code matches.
    MessageBox.Show("Operation complete -- " + ExtCore_Int32.GetFormatted(context, intCount_Updated) + " addresses updated, " + ExtCore_Int32.GetFormatted(context, intCount_Found) + " addresses merged.");
    return DialogResult.OK;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      { Text = "Set City, State, Counties Using Zip Codes";

        string strMessage = "This function will process all selected address records, setting the City, State, and County, based upon information in the Zip Code Table.  Only fields that are currently not set (i.e., are blank) will be updated.";
        ExtDesk_Label label = layout.CreateLabel(strMessage);
        label.TextAlign = ContentAlignment.MiddleCenter;
        label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        label.Left = 20;
        label.Top = 20;
        label.Width = 300;
        label.Height = 100;
      }
    }
  }
