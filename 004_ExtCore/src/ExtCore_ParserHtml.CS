namespace ExtCore
{
    using System.Text;

    using System.Data.SqlClient;

    public class ExtCore_ParserHtml
    {
         public ExtCore_Context context;
         public ExtCore_ArrayList Fragments;
         public string Source;
         public StringBuilder sbResult;

         public string Result
         {
              get
              {
                   this.Reassemble();
                   return this.sbResult.ToString();
              }
         }

         public ExtCore_ParserHtml(ExtCore_Context context, string strSource)
         {
              this.context = context;

              this.Fragments = new ExtCore_ArrayList(context);

              if (strSource.Length < 1)
              {
                   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserHtml.CS", ".ctor", 31);
              }

              this.Source = strSource;

              this.sbResult = new StringBuilder(4096);
         }

         public string GetFragment(int intIndex)
         {
              return (string)this.Fragments[intIndex];
         }

         public void Parse()
         {
              string result;

              ExtCore_ParserText parser = new ExtCore_ParserText(this.context, this.Source);

              while (parser.Remaining > 0)
              {
                   if (!parser.GetFragmentBefore("<", out result))
                   {
                        result = parser.GetRemaining();
                        this.Fragments.Add(result);
                        return;
                   }

               // the fragment may be null if the start of the source is a tag. Don't bother adding it in that case

                   if (result != null)
                   {
                        this.Fragments.Add(result);
                   }

                   if (!parser.GetFragmentThru(">", out result))
                   {
                        result = parser.GetRemaining();
                        this.Fragments.Add(result);
                        return;
                   }

                   this.Fragments.Add(result);
              }
         }

         public void Reassemble()
         {
              int i;
              string s;

              this.sbResult.Clear();

              for (i = 0; i < this.Fragments.Count; i++)
              {
                   s = (string)this.Fragments[i];

                   if (s != null)
                   {
                        this.sbResult.Append(s);
                   }
              }
         }

         public void SetFragment(int intIndex, string strFragment)
         {
              this.Fragments[intIndex] = strFragment;
         }

         public void SetFragment_VerifyExisting(int intIndex, string strFragment, string strFragmentExisting)
         {
              if (strFragmentExisting != this.GetFragment(intIndex))
              {
                   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ParserHtml.CS", "SetFragment_VerifyExisting", 101);
              }

              this.Fragments[intIndex] = strFragment;
         }
    }
}
