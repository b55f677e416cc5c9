/*
 * Builds C# source text for one column of a generated table class, and can first register the
 * column in a symbol table to obtain its SQL name. CreateColumn inserts a symbol row holding the
 * property name, reads back the new key, then rewrites the same row's Name as "CL" plus that key,
 * inside one transaction. SqlColumnId and ColumnSqlName then feed the generators. Generate fills
 * FieldText, PropertyText, _ID_Text and _CL_Text from the public fields. The generated property's
 * getter refers to the backing field and to the _ID_ and _CL_ constants, so all four texts belong
 * together in the output class.
 */
using ExtCore;
using System;
using System.Text;

namespace TrlCore
{
    public class CodeGenerator_Column : CodeGenerator
    {
        /// <summary>
        /// Every generated text embeds this value verbatim, so it must be set before Generate runs.
        /// </summary>
        public string ColumnPropertyName = "<PropertyName>";
        /// <summary>
        /// CreateColumn overwrites this; if it is never called, the generated _CL_ constant holds
        /// this placeholder text.
        /// </summary>
        public string ColumnSqlName = "CLnnnnnn";

        /// <summary>
        /// The runtime type of this object picks the field type and the CreateDesc factory. A null
        /// value makes GenerateField throw NullReferenceException, and an unmatched type makes
        /// GenerateProperty throw ExtCore_Exception.
        /// </summary>
        public ExtCore_DescObj descobjType;

        /// <summary>
        /// Only the string and XML branches of GenerateProperty emit this value, as an argument to
        /// the factory.
        /// </summary>
        public int Length = 255;
        /// <summary>
        /// Set by CreateColumn from the key of the inserted symbol row.
        /// </summary>
        public int SqlColumnId;
        /// <summary>
        /// Adds [IdentityKey] for any type, but selects an _Identity factory only for non-virtual
        /// integer and long columns.
        /// </summary>
        public bool isIdentity;
        /// <summary>
        /// A virtual column gets [VirtualColumnDescriptor], passes GetDerivation to its factory,
        /// and gets a local GetDerivation function in its getter.
        /// </summary>
        public bool isVirtual;
        public string PropertyText = "";
        public string FieldText;
        public string _CL_Text;
        public string _ID_Text;

        public CodeGenerator_Column(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// Uses an insert followed by an update because the SQL name is built from a key that only
        /// exists after the insert. For example, key 42 gives "CL000042"; keys above 999999 simply
        /// produce more digits.
        /// </summary>
        public void CreateColumn()
        {
            ExtCore_SqlConn s = null;
            TrlCore_SqlTable_XPE_Symbol descTable = new TrlCore_SqlTable_XPE_Symbol(context, true);
            // BeginTran assigns the connection to s, and that same s is passed to the insert, the
            // update and the commit, so both writes share one transaction.
            descTable.BeginTran(ref s);
            try
            {
                descTable.Description.Text = ColumnPropertyName;
                descTable.SqlInsert(s);
                SqlColumnId = descTable.SymbolKey.Data;

                descTable.SqlInitialize();
                descTable.Name.Text = "CL" + SqlColumnId.ToString("000000");
                descTable.SqlUpdate(s, SqlColumnId);
                descTable.CommitTran(ref s);
            }
            catch (Exception)
            {
               descTable.RollbackTran(s);
            }
            // Runs after both success and rollback, copying whatever Name currently holds.
            ColumnSqlName = descTable.Name.Text;
        }

        /// <summary>
        /// Does not call CreateColumn, so SqlColumnId and ColumnSqlName must already be set. Each
        /// step writes only its own text field.
        /// </summary>
        public void Generate()
        {
            GenerateField();
            GenerateProperty();
            GenerateID();
            GenerateCL();
        }
        public void GenerateCL()
        {
            // For example, "Amount" and "CL000042" give: public const string _CL_Amount =
            // "CL000042"; followed by CRLF.
            _CL_Text = "public const string _CL_" + ColumnPropertyName + " = \"" + ColumnSqlName + "\";\r\n";
        }

        public void GenerateField()
        {
            // The declared type is the runtime class name of descobjType, for example "protected
            // ExtCore_DescString _Amount;".
            FieldText = "protected " + descobjType.GetType().Name + " _" + ColumnPropertyName + ";\r\n";
        }
        public void GenerateID()
        {
            // The 000000 format pads 42 to 000042. C# has no octal literals, so the emitted
            // constant still equals 42.
            _ID_Text = string.Format("public const int _ID_{0} = {1:000000};\r\n", ColumnPropertyName, SqlColumnId);
        }

        public void GenerateProperty()
        {
            // Emits the attributes, then a getter that creates the descriptor lazily on first
            // access and caches it in the backing field. PropertyText is assigned only at the end,
            // so a throw leaves its previous value.
            StringBuilder sb = new StringBuilder();
            if (isIdentity)
            {
                sb.AppendLine("[IdentityKey]");
            }
            if (isVirtual)
                sb.AppendLine("[VirtualColumnDescriptor]");
            else
                sb.AppendLine("[ColumnDescriptor]");
            sb.AppendLine("public " + descobjType.GetType().Name + " " + ColumnPropertyName);
            sb.AppendLine("   {");
            sb.AppendLine("      get");
            sb.AppendLine("      {");
            sb.AppendLine("         if (_" + ColumnPropertyName + " == null)");
            // Cases are tried in order, and the first match wins. A subclass of a listed type
            // therefore takes that type's branch unless a nested check catches it, as with
            // Geography and Xml.
            switch (descobjType)
            {
                case ExtCore_DescBool bd:
                    if (isVirtual)
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescBool(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                    else
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescBool(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                    break;
                case ExtCore_DescDateTime bd:
                    if (isVirtual)
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescDateTime(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                    else
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescDateTime(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                    break;
                case ExtCore_DescDecimal bd:
                    if (isVirtual)
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescDecimal(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), 2, GetDerivation);");
                    else
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescDecimal(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), 2);");
                    break;
                case ExtCore_DescImage bd:
                    // Within the image case, a descriptor that is also ExtCore_DescGeography gets
                    // CreateDescGeography instead.
                    if (bd is ExtCore_DescGeography)
                    {
                        if (isVirtual)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescGeography(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                        else
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescGeography(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                    }
                    else
                    {
                        if (isVirtual)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescImage(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                        else
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescImage(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                    }
                    break;
                case ExtCore_DescInteger bd:
                    if (isVirtual)
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescInteger(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                    else
                    {
                        // Identity factories are reachable only on this non-virtual path; a
                        // virtual identity column gets only the attribute.
                        if (isIdentity)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescInteger_Identity(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                        else
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescInteger(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");

                    }
                    break;
                case ExtCore_DescLong bd:
                    if (isVirtual)
                        sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescLong(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), GetDerivation);");
                    else
                    {
                        if (isIdentity)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescLong_Identity(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                        else
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescLong(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "));");
                    }
                    break;
                case ExtCore_DescString bd:
                    // XML descriptors fall into the string case, and this check routes them to
                    // CreateDescXml with the same Length argument.
                    if (bd is ExtCore_DescXml)
                    {
                        if (isVirtual)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescXml(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), " + Length + ", GetDerivation);");
                        else
                            sb.AppendLine(string.Format("            _{0} = base.CreateDescXml(_ID_{1}, _CL_{2}, nameof({3}), {4});", ColumnPropertyName, ColumnPropertyName, ColumnPropertyName, ColumnPropertyName, Length));
                    }
                    else
                    {
                        if (isVirtual)
                            sb.AppendLine("            _" + ColumnPropertyName + " = base.CreateDescString(_ID_" + ColumnPropertyName + ", _CL_" + ColumnPropertyName + ", nameof(" + ColumnPropertyName + "), " + Length + ", GetDerivation);");
                        else
                            sb.AppendLine(string.Format("            _{0} = base.CreateDescString(_ID_{1}, _CL_{2}, nameof({3}), {4});", ColumnPropertyName, ColumnPropertyName, ColumnPropertyName, ColumnPropertyName, Length));
                    }
                    break;
                default:
                    // Thrown before PropertyText is written, so callers see no partial property
                    // text.
                    throw new ExtCore_Exception("Code to handler descriptor type " + descobjType.GetType().Name + " missing");

            }
            sb.AppendLine("         return _" + ColumnPropertyName + ";");
            // The local function is emitted after the return statement. This is legal C#, and it
            // is what the GetDerivation method group in the factory call binds to.
            if (isVirtual)
            {
                sb.AppendLine("");
                sb.AppendLine("         string GetDerivation()");
                sb.AppendLine("         {");

                // Returns a fixed literal string per type: "(0)" for bool, integer and long,
                // "(0.00)" for decimal, "NULL" for date-time and image, and "''" for string.
                // Because these cases mirror the first switch, Geography takes the image result
                // and Xml takes the string result.
                switch (descobjType)
                {
                    case ExtCore_DescBool bd:
                        sb.AppendLine("            return \"(0)\";");
                        break;

                    case ExtCore_DescDateTime bd:
                        sb.AppendLine("            return \"NULL\";");
                        break;

                    case ExtCore_DescDecimal bd:
                        sb.AppendLine("            return \"(0.00)\";");
                        break;

                    case ExtCore_DescImage bd:
                        sb.AppendLine("            return \"NULL\";");
                        break;

                    case ExtCore_DescInteger bd:
                        sb.AppendLine("            return \"(0)\";");
                        break;

                    case ExtCore_DescLong bd:
                        sb.AppendLine("            return \"(0)\";");
                        break;

                    case ExtCore_DescString bd:
                        sb.AppendLine("            return \"''\";");
                        break;

                    default:
                        throw new ExtCore_Exception("Code to handler descriptor type " + descobjType.GetType().Name + " missing");

                }

                sb.AppendLine("         }");
            }
            // Closes the getter and then the property, matching the two braces opened after the
            // property signature.
            sb.AppendLine("      }");
            sb.AppendLine("   }");
            PropertyText = sb.ToString();
        }
    }
}
