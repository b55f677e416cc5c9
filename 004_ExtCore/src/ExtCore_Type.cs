/*
 * Uses reflection to write a type's public members as text rows to a StreamWriter. Events, fields
 * and properties are written as "defd ,name,type=…" and methods as "deff ,name,type=C#". Each
 * export keeps its own list of names already written, so a name appears once per member kind, even
 * with overloads or members redeclared in a derived type. Common simple types get fixed net/
 * labels, and any other type is named through ExtCore_Assembly.GetPrefixedName.
 */
using System.IO;
using System.Reflection;

namespace ExtCore
{
    public class ExtCore_Type
    {
        public ExtCore_Context context;

        public static void ExportEvents(ExtCore_Context context, System.Type typeWork, StreamWriter writer)
        {
            // event properties
            string strRow, strType;
            // Names are tracked by exact text only, with a linear IndexOf check on each member.
            ExtCore_ArrayList ALTrack = new ExtCore_ArrayList(context);

            // With no binding flags, GetEvents returns public events, including inherited ones.
            EventInfo[] amiEvents = typeWork.GetEvents();
            foreach (EventInfo ei in amiEvents)
            {
                if (ALTrack.IndexOf(ei.Name) == -1)
                {
                    // Events record their delegate type, such as an EventHandler type, not a value
                    // type.
                    strType = ExtCore_Assembly.GetPrefixedName(context,ei.EventHandlerType.FullName,ei.EventHandlerType.Name);
                    ALTrack.Add(ei.Name);
                    strRow = "defd ," + ei.Name + ",type=" + strType; writer.WriteLine(strRow);
                }
            }
        }

        public static void ExportFields(ExtCore_Context context, System.Type typeWork, StreamWriter writer)
        {
            string strType, strRow;
            ExtCore_ArrayList ALTrack = new ExtCore_ArrayList(context);

            // With no binding flags, GetFields returns public instance and static fields,
            // including inherited ones.
            FieldInfo[] amiFields = typeWork.GetFields();
            foreach (FieldInfo fi in amiFields)
            {
                if (fi.IsPrivate == false)
                {
                    if (ALTrack.IndexOf(fi.Name) == -1)
                    {
                        ALTrack.Add(fi.Name);
                        // int, bool, decimal and string map to net/int32, net/boolean, net/decimal
                        // and net/string. Every other type, including long or double, goes through
                        // GetPrefixedName.
                        if (fi.FieldType == typeof(int))
                        {
                            strType = "net/int32";
                        }
                        else
                        {
                            if (fi.FieldType == typeof(bool))
                            {
                                strType = "net/boolean";
                            }
                            else
                            {
                                if (fi.FieldType == typeof(decimal))
                                {
                                    strType = "net/decimal";
                                }
                                else
                                {
                                    if (fi.FieldType == typeof(string))
                                    {
                                        strType = "net/string";
                                    }
                                    else
                                    {
                                    strType = ExtCore_Assembly.GetPrefixedName(context,fi.FieldType.FullName,fi.FieldType.Name);
                                    }
                                }
                            }
                        }
                        strRow = "defd ," + fi.Name + ",type=" + strType; writer.WriteLine(strRow);
                    }
                }
            }
        }

        public static void ExportMethods(ExtCore_Context context, System.Type typeWork, StreamWriter writer)
        {
            string strRow;
            ExtCore_ArrayList ALTrack = new ExtCore_ArrayList(context);

            // GetMethods also returns public methods inherited from object, such as ToString and
            // GetType, so those are written too.
            MethodInfo[] amiMethods = typeWork.GetMethods();
            foreach (MethodInfo mi in amiMethods)
            {
                // Skips property and event accessor methods by their name prefix. A normal method
                // that happens to be named get_Something is also skipped.
                if (mi.Name.StartsWith("add_") == false &&
                    mi.Name.StartsWith("get_") == false &&
                    mi.Name.StartsWith("remove_") == false &&
                    mi.Name.StartsWith("set_") == false &&
                    mi.IsPrivate == false)
                {
                    // Overloads become one row, so two Add overloads give a single "deff
                    // ,Add,type=C#".
                    if (ALTrack.IndexOf(mi.Name) == -1)
                    {
                        ALTrack.Add(mi.Name);
                        strRow = "deff ," + mi.Name + ",type=C#"; writer.WriteLine(strRow);
                    }
                }
            }
        }

        public static void ExportProperties(ExtCore_Context context, System.Type typeWork, StreamWriter writer)
        {
            string strRow, strType;
            ExtCore_ArrayList ALTrack = new ExtCore_ArrayList(context);
            // GetProperties includes public indexers, which appear under their property name,
            // usually Item.
            PropertyInfo[] amiProperties = typeWork.GetProperties();
            foreach (PropertyInfo pi in amiProperties)
            {
                if (ALTrack.IndexOf(pi.Name) == -1)
                {
                    ALTrack.Add(pi.Name);
                    // Unlike ExportFields there is no decimal case here, so decimal properties get
                    // their type name from GetPrefixedName.
                    if (pi.PropertyType == typeof(int))
                    {
                        strType = "net/int32";
                    }
                    else
                    {
                        if (pi.PropertyType == typeof(bool))
                        {
                            strType = "net/boolean";
                        }
                        else
                        {
                            if (pi.PropertyType == typeof(string))
                            {
                                strType = "net/string";
                            }
                            else
                            {
                                strType = ExtCore_Assembly.GetPrefixedName(context,pi.PropertyType.FullName, pi.PropertyType.Name);
                            }
                        }
                    }
                    strRow = "defd ," + pi.Name + ",type=" + strType; writer.WriteLine(strRow);
                }
            }
        }

        /// <summary>
        /// Returns the short type name without its namespace; a generic list gives List`1. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public static string GetClassName(ExtCore_Context context,object objWork) { return objWork.GetType().Name; }
    }
}
