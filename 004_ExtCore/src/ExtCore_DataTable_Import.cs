/*
 * Loads a comma-delimited text file into this table: the first line gives the names of string
 * columns, and each later line becomes a row only when its field count matches the header. Lines
 * that do not match are recorded in Errors as a line number and the raw text. Parse clears the
 * columns and Errors first; a file that cannot be opened, or an empty file, is reported through
 * ExtCore_MessageBox and the method returns without throwing.
 */
using System;
using System.Data;
using System.IO;

namespace ExtCore
    {
    public class ExtCore_DataTable_Import : ExtCore_DataTable
        {
        public ExtCore_ArrayList Errors;
        public new ExtCore_Context context => base.context;
        public ExtCore_DataTable_Import(ExtCore_Context context)
            : base(context)
            { Errors = new ExtCore_ArrayList(context);
            }
        public void Parse(string strPath)
            { Columns.Clear();
            Errors = new ExtCore_ArrayList(context);
            String strLine;
            StreamReader streamReader;

            int intLine = 1;
            FileInfo fileinfo = new FileInfo(strPath);
            try
                { streamReader = fileinfo.OpenText();
                }
            catch (Exception e)
                { ExtCore_MessageBox.Show(context, "Unable to open file: " + strPath + "\nError:\n" + e.Message);
                return;
                }

            // The finally closes the reader on every exit, including the empty-file return and any
            // exception from parsing.
            try
                { strLine = streamReader.ReadLine();
                if (strLine == null)
                    { ExtCore_MessageBox.Show(context, "File \"" + strPath + "\" contains no data.");
                    return;
                    }
                Parse_Header(strLine);
                while (true)
                    { strLine = streamReader.ReadLine();
                    intLine++;
                    if (strLine == null)
                        { return;
                        }
                    Parse_Row(intLine, strLine);
                    }
                }
            finally
                { streamReader.Close();
                }
            }
        void Parse_Header(string strLine)
            { ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            string[] strRow = ExtCore_Util.ParseDelimited(context, strLine, ',');
            foreach (string strColumn in strRow)
                { CreateColumn(strColumn, typeof(string));
                }
            }
        void Parse_Row(int intLineNumber,string strLine)
            {
            string[] strRow = ExtCore_Util.ParseDelimited(context, strLine, ',');
            if (strRow.Length != Columns.Count)
                { Errors.AddTuple(intLineNumber.ToString(),strLine);
                return;
                }
            DataRow datarow = NewRow();
            for (int intColumn = 0; intColumn < strRow.Length; intColumn++)
                { string strValue = strRow[intColumn];
                DataColumn datacolumn = Columns[intColumn];
                // Each field is stored as its raw string, matching the string type given to every
                // column by Parse_Header.
                datarow[datacolumn.ColumnName] = strValue;
                }
            Rows.Add(datarow);
            // Keeps ActiveRowCount in step with the rows that parsing adds.
            ActiveRowCount++;
            }
        }
    }
