/*
 * Keeps settings as an ordered list of string key/value pairs, mirrored in an XML file whose
 * configuration root holds a userSettings element with one child element per key. Load replaces
 * the list from the file, or creates the file through Save when it is absent; Save rewrites the
 * whole file and clears Updated. The typed getters read the stored string and parse it through
 * helper types. A missing key stores the default through the matching setter, so the next Save
 * writes it, while an unparsable value only returns the default. context must be set before
 * parsing or saving, since it is passed on with a null-forgiving operator.
 */
using System;
using System.Collections.Generic;

namespace ExtCore
{
#nullable enable
    public class ExtCore_ConfigurationFile
    {
        public ExtCore_Context?  context            { get; set; }
        /// <summary>
        /// Lookups are linear and take the first pair whose key matches, so a duplicate key loaded
        /// from the file is shadowed by its earlier twin.
        /// </summary>
        public List<ExtCore_KeyValuePair>? KeyValuePairs { get; set; } = new List<ExtCore_KeyValuePair>();

        /// <summary>
        /// Set by every SetValue call, even one that writes an unchanged value, and cleared only by
        /// Save.
        /// </summary>
        public bool     Updated                     { get; set; }
        public string   ConfigFilePath              { get; set; }

        public ExtCore_ConfigurationFile(string strPath)
        {
            ConfigFilePath = strPath;
        }
        public string? GetValue(string strKey)
        {
            foreach (var item in KeyValuePairs!)
            {
                if (item.Key == strKey)
                {
                    return item.Value;
                }
            }

            return null;
        }
        /// <summary>
        /// Unlike the one-argument form, which returns null and stores nothing, a miss here stores
        /// the default, marking Updated, before returning it.
        /// </summary>
        public string?  GetValue(string strKey, string strDefaultValue)
        {
            foreach (var item in KeyValuePairs!)
            {
                if (item.Key == strKey)
                {
                    return item.Value;
                }
            }

            SetValue(strKey, strDefaultValue);
            return strDefaultValue;
        }
        public bool GetValueAsBool(string strKey, bool flgDefault)
        {
            string? str = GetValue(strKey);

            if (str == null)
            {
                SetBoolValue(strKey, flgDefault);
                return flgDefault;
            }

            // Only a missing key writes the default back; a value that fails to parse returns
            // flgDefault and leaves the stored text as it is.
            bool flg = ExtCore_Bool.Parse(context!, str, out bool flgError);

            if (flgError)
            {
                return flgDefault;
            }
            else
            {
                return flg;
            }
        }
        /// <summary>
        /// Any exception inside, from the JSON read or from storing the default, yields
        /// byteArrayDefault. The stored text is the JSON form of a byte array, which
        /// System.Text.Json writes as a base64 string.
        /// </summary>
        public byte[]? GetValueAsByteArray(string strKey, byte[]? byteArrayDefault)
        {
            try
            {
                string? str = GetValue(strKey);

                if (str == null)
                {
                    SetByteArrayValue(strKey, byteArrayDefault!);
                    return byteArrayDefault;
                }

                byte[] byteArray = System.Text.Json.JsonSerializer.Deserialize<byte[]>(str)!;

                return byteArray;
            }
            catch (Exception)
            {
                return byteArrayDefault;
            }
        }
        public int  GetValueAsInteger(string strKey, int intDefault)
        {
            string? str = GetValue(strKey);

            if (str == null)
            {
                SetIntegerValue(strKey, intDefault);
                return intDefault;
            }

            int intValue = ExtCore_Int32.Parse(context!, str, out bool flgError);

            if (flgError)
            {
                return intDefault;
            }
            else
            {
                return intValue;
            }
        }
        public System.Drawing.Point GetValueAsPoint(string strKey, System.Drawing.Point pointDefault)
        {
            string? str = GetValue(strKey);

            if (str == null)
            {
                SetPointValue(strKey, pointDefault);
                return pointDefault;
            }

            // Any exception from ExtCore_Point.Parse returns the default; unlike the bool and
            // integer getters, no error flag is checked.
            try
            {
                System.Drawing.Point point = ExtCore_Point.Parse(context!, str);
                return point;
            }
            catch
            {
                return pointDefault;
            }
        }
        public System.Drawing.Size GetValueAsSize(string strKey, System.Drawing.Size sizeDefault)
        {
            string? str = GetValue(strKey);

            if (str == null)
            {
                SetSizeValue(strKey, sizeDefault);
                return sizeDefault;
            }

            try
            {
                System.Drawing.Size size = ExtCore_Size.Parse(context!, str);
                return size;
            }
            catch
            {
                return sizeDefault;
            }
        }
        public void Load()
        {
            // With no file yet, the current pairs, possibly none, are written out to create it,
            // and the in-memory list is kept rather than cleared.
            if (!System.IO.File.Exists(ConfigFilePath))
            {
                Save();
                return;
            }

            // From here the file replaces, not merges with, earlier values; a throw from the XML
            // load or the node checks leaves the list empty.
            KeyValuePairs!.Clear();

            var xmlDocument = new System.Xml.XmlDocument();
            // A null resolver stops the XmlDocument from fetching external DTDs or entities
            // referenced by the file.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(ConfigFilePath);

            System.Xml.XmlElement root = xmlDocument.DocumentElement!;

            if (root.Name != "configuration")
            {
                throw new ExtCore_Exception("expecting \"configuration\" node");
            }

            System.Xml.XmlElement userSettings = root["userSettings"]!;
            if (userSettings == null)
            {
                throw new ExtCore_Exception("\"userSettings\" node not found");
            }

            foreach (System.Xml.XmlElement node in userSettings.ChildNodes)
            {
                // Each child element name becomes a key and its trimmed inner text the value, in
                // document order.
                KeyValuePairs.Add(new ExtCore_KeyValuePair(node.Name, node.InnerText.Trim()));
            }
        }
        public void Save()
        {
            // CreateText creates or truncates the file, so the write replaces all previous
            // content.
            var         stringwriter = System.IO.File.CreateText(ConfigFilePath);
            var         xmltextwriter = new ExtCore_XmlTextWriter(context!, stringwriter);
            xmltextwriter.Formatting = System.Xml.Formatting.None;

            try
            {
                xmltextwriter.WriteStartDocument();

                xmltextwriter.WriteStartElement("configuration");        // <configuration>

                xmltextwriter.WriteStartElement("userSettings");

                foreach (var item in KeyValuePairs!)
                {
                    xmltextwriter.WriteElementString(item.Key, item.Value);
                }

                xmltextwriter.WriteEndElement();                        // </userSettings>

                xmltextwriter.WriteEndElement();                        // </configuration>

                xmltextwriter.WriteEndDocument();
            }
            finally
            {
                // The finally block closes the file and clears Updated even when writing throws.
                stringwriter.Close();
                Updated = false;
            }
        }
        public void SetBoolValue(string key, bool flgValue)
        {
            SetValue(key, flgValue.ToString());
        }
        public void SetByteArrayValue(string key, byte[] byteArrayValue)
        {
            // The bytes are serialized to JSON and read back, and the loop compares each one; any
            // difference throws before anything is stored.
            string str = System.Text.Json.JsonSerializer.Serialize<byte[]>(byteArrayValue);

            byte[] byteArray = System.Text.Json.JsonSerializer.Deserialize<byte[]>(str)!;

            for (int i = 0; i < byteArray.Length; i++)
            {
                if (byteArray[i] != byteArrayValue[i])
                {
                    throw new ExtCore_Exception((string?)null);
                }
            }

            SetValue(key, str);
        }
        public void SetIntegerValue(string key, int intValue)
        {
            SetValue(key, intValue.ToString());
        }
        public void SetPointValue(string key, System.Drawing.Point pointValue)
        {
            SetValue(key, ExtCore_Point.ToString(pointValue));
        }
        public void SetSizeValue(string key, System.Drawing.Size sizeValue)
        {
            SetValue(key, ExtCore_Size.ToString(sizeValue));
        }
        /// <summary>
        /// Updates the first pair with a matching key in place, or appends a new pair at the end,
        /// keeping insertion order for Save.
        /// </summary>
        public void SetValue(string strKey, string strValue)
        {
            foreach (var item in KeyValuePairs!)
            {
                if (item.Key == strKey)
                {
                    item.Value = strValue;
                    Updated = true;
                    return;
                }
            }

            KeyValuePairs.Add(new ExtCore_KeyValuePair(strKey, strValue));
            Updated = true;
        }
    }
#nullable restore
}
