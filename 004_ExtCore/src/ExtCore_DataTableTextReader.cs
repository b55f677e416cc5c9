/*
 * Presents a DataTable as comma-separated text through the TextReader API: each ReadLine returns
 * the next row with values formatted by ExtCore_String.GetExportValue, and returns null once all
 * rows have been read. When IncludeHeaderInResultSet is set before the first call, that first call
 * returns the column names instead of a row. Only ReadLine is overridden, so other TextReader read
 * methods do not walk the table.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ExtCore
    {
    public class ExtCore_DataTableTextReader : TextReader
        {
        public ExtCore_Context context;
        bool HeaderProcessed { get; set; }

        public bool IncludeHeaderInResultSet { get; set; }

        int NextRowIndex { get; set; }

        DataTable Table { get; set; }

        public ExtCore_DataTableTextReader(ExtCore_Context context, DataTable table)
            { this.context = context;
            Table = table;
            }

        public override string ReadLine()
            { StringBuilder s = new StringBuilder();

            if ((IncludeHeaderInResultSet) && (!HeaderProcessed))
                { for (int intIndex = 0; intIndex < Table.Columns.Count; intIndex++)
                    {   if (intIndex != 0)
                            { s.Append(',');
                            }
                        DataColumn datacolumn = Table.Columns[intIndex];
                        string strFormat = ExtCore_String.GetExportValue(context,datacolumn.ColumnName);
                        s.Append(strFormat);
                    }
                    HeaderProcessed = true;
                    return s.ToString();
                    }

            // NextRowIndex advances only after a row is formatted, so every call past the last row
            // returns null.
            if (NextRowIndex >= Table.Rows.Count)
                { return null;
                }
            DataRow datarow = Table.Rows[NextRowIndex];

            // A deleted row stops the read with an exception rather than being skipped, because
            // its values cannot be read.
            if (datarow.RowState == DataRowState.Deleted)
                { throw new ExtCore_Exception("Function not designed with deleted records in mind");
                }

            for (int intCol = 0; intCol < Table.Columns.Count; intCol++)
                { if (intCol != 0)
                    { s.Append(',');
                    }

                object objValue = datarow[intCol];
                string strFormat;
                // DBNull cells become empty fields between commas.
                if (objValue is DBNull)
                    { strFormat = "";
                    }
                else
                    { strFormat = ExtCore_String.GetExportValue(context,objValue);
                    }
                s.Append(strFormat);
                }

            NextRowIndex++;
            return s.ToString();
            }
        }
    }
