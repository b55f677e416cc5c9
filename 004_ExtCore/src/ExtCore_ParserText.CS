namespace ExtCore
{
    using System;
    using System.Text;

    using System.Data.SqlClient;

    public class ExtCore_ParserText
    {
         public ExtCore_Context context;
         public int After;
         public int Index = -1;
         public int LengthBeforeMatch;
         public int LengthThruMatch;
         public int Offset;
         public int Remaining;
         public string Source;
         public StringBuilder sbResult;

         public string Result
         {
              get
              {
                   return this.sbResult.ToString();
              }
         }

         public ExtCore_ParserText(ExtCore_Context context, string strSource)
         {
              this.context = context;

              if (strSource.Length < 1)
              {
                   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserText.CS", ".ctor", 33);
              }

              this.Source = strSource;

              this.sbResult = new StringBuilder(4096);

              this.Offset = 0;
              this.Remaining = strSource.Length;
         }

         public void Append(string strText)
         {
              this.sbResult.Append(strText);
         }

         public void AppendNext(int intLen)
         {
              this.sbResult.Append(this.Source.Substring(this.Offset, intLen));
              this.Offset += intLen;
              this.Remaining -= intLen;
              this.After = -1;
         }

         public void AppendRemaining()
         {
              this.sbResult.Append(this.Source.Substring(this.Offset));
              this.Offset = this.Source.Length;
              this.Remaining = 0;
         }

         public bool Find(string strText)
         {
              if (strText.Length < 1)
              {
                   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserText.CS", "Find", 66);
              }

              this.Index = this.Source.IndexOf(strText, this.Offset);

              if (this.Index == -1)
              {
                   return false;
              }

              this.After = this.Index + strText.Length;
              this.LengthBeforeMatch = this.Index - this.Offset;
              this.LengthThruMatch = this.After - this.Offset;

              return true;
         }

         public bool Find_AppendThru(string strText)
         {
              if (strText.Length < 1)
              {
                    throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserText.CS", "Find_AppendThru", 82);
              }

              this.Index = this.Source.IndexOf(strText, this.Offset);

              if (this.Index == -1)
              {
                   return false;
              }

              this.After = this.Index + strText.Length;
              this.LengthBeforeMatch = this.Index - this.Offset;
              this.LengthThruMatch = this.After - this.Offset;

              this.sbResult.Append(this.Source.Substring(this.Offset, this.LengthThruMatch));

              this.Offset = this.After;
              this.Remaining = this.Source.Length - this.Offset;

              return true;
         }

         public bool GetFragmentBefore(string strText, out string strFragment)
         {
              if (strText.Length < 1)
              {
                   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserText.CS", "GetFragmentBefore", 103);
              }

              this.Index = this.Source.IndexOf(strText, this.Offset);

              if (this.Index == -1)
              {
                   strFragment = null;
                   return false;
              }

              this.After = this.Index + strText.Length;
              this.LengthBeforeMatch = this.Index - this.Offset;
              this.LengthThruMatch = this.After - this.Offset;

              if (this.LengthBeforeMatch == 0)
              {
                   strFragment = null;
              }
              else
              {
                   strFragment = this.Source.Substring(this.Offset, this.LengthBeforeMatch);
              }

              this.Offset = this.Index;
              this.Remaining = this.Source.Length - this.Offset;

              return true;
         }

         public bool GetFragmentThru(string strText, out string strFragment)
         {
              if (strText.Length < 1)
              {
                    throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserText.CS", "GetFragmentThru", 130);
              }

              this.Index = this.Source.IndexOf(strText, this.Offset);

              if (this.Index == -1)
              {
                   strFragment = null;
                   return false;
              }

              this.After = this.Index + strText.Length;
              this.LengthBeforeMatch = this.Index - this.Offset;
              this.LengthThruMatch = this.After - this.Offset;

              strFragment = this.Source.Substring(this.Offset, this.LengthThruMatch);

              this.Offset = this.After;
              this.Remaining = this.Source.Length - this.Offset;

              return true;
         }

         public string GetRemaining()
         {
              string result;

              result = this.Source.Substring(this.Offset, this.Remaining);

              this.Offset = this.Source.Length;
              this.Remaining = 0;

              return result;
         }
    }
}
