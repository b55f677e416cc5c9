/*
 * Wraps an ExtCore_ConfigurationFile as typed settings. Each property reads or writes one named
 * key through the file's typed getters and setters, with the second getter argument as the value
 * used when the key is absent. The constructor loads the file at once, and Save skips writing when
 * the file reports no update.
 */
using System.Drawing;

namespace ExtCore
{
    public class ExtCore_SettingsMSIX
    {
        public ExtCore_Context context { get; set; }
        public ExtCore_ConfigurationFile ConfigurationFile { get; set; }

        public int AppMode
        {
            get => this.ConfigurationFile.GetValueAsInteger("AppMode", 0);
            set => this.ConfigurationFile.SetIntegerValue("AppMode", value);
        }

        public string DBName
        {
            get => this.ConfigurationFile.GetValue("DBName", "");
            set => this.ConfigurationFile.SetValue("DBName", value);
        }

        public string DBNameList
        {
            get => this.ConfigurationFile.GetValue("DBNameList", "");
            set => this.ConfigurationFile.SetValue("DBNameList", value);
        }

        public byte[] DBPassword
        {
            // An absent password comes back as an empty byte array rather than null.
            get => this.ConfigurationFile.GetValueAsByteArray("DBPassword", new byte[0]);
            set => this.ConfigurationFile.SetByteArrayValue("DBPassword", value);
        }

        public string DBPort
        {
            get => this.ConfigurationFile.GetValue("DBPort", "1433");
            set => this.ConfigurationFile.SetValue("DBPort", value);
        }

        public string DBSource
        {
            get => this.ConfigurationFile.GetValue("DBSource", "mssql.dbhost.example");
            set => this.ConfigurationFile.SetValue("DBSource", value);
        }

        public string DBSourceList
        {
            get => this.ConfigurationFile.GetValue("DBSourceList", "");
            set => this.ConfigurationFile.SetValue("DBSourceList", value);
        }

        public int EncryptionSalt
        {
            get => this.ConfigurationFile.GetValueAsInteger("EncryptionSalt", 0);
            set => this.ConfigurationFile.SetIntegerValue("EncryptionSalt", value);
        }

        public string Site
        {
            get => this.ConfigurationFile.GetValue("Site", "");
            set => this.ConfigurationFile.SetValue("Site", value);
        }

        /// <summary>
        /// User is stored under the key DBUser, not User, so renaming either breaks reading
        /// existing files.
        /// </summary>
        public string User
        {
            get => this.ConfigurationFile.GetValue("DBUser", "");
            set => this.ConfigurationFile.SetValue("DBUser", value);
        }

        public bool FormMaximized
        {
            get => this.ConfigurationFile.GetValueAsBool("FormMaximized", false);
            set => this.ConfigurationFile.SetBoolValue("FormMaximized", value);
        }

        public Point FormLocation
        {
            // With no stored values, the window falls back to location (40, 40) and size 720 x
            // 520.
            get => this.ConfigurationFile.GetValueAsPoint("FormLocation", new Point(40, 40));
            set => this.ConfigurationFile.SetPointValue("FormLocation", value);
        }

        public Size FormSize
        {
            get => this.ConfigurationFile.GetValueAsSize("FormSize", new Size(720, 520));
            set => this.ConfigurationFile.SetSizeValue("FormSize", value);
        }

        /// <summary>
        /// Loading happens here, so property reads made right after construction see the file's
        /// stored values.
        /// </summary>
        public ExtCore_SettingsMSIX(ExtCore_Context context, string strConfigurationFile)
        {
            this.context = context;
            this.ConfigurationFile = new ExtCore_ConfigurationFile(strConfigurationFile);
            this.ConfigurationFile.Load();
        }

        /// <summary>
        /// Writes only when ConfigurationFile.Updated is true, so calling Save with no changes
        /// leaves the file untouched.
        /// </summary>
        public void Save()
        {
            if (!this.ConfigurationFile.Updated)
                return;
            this.ConfigurationFile.Save();
        }
    }
}
