using System.Drawing;

namespace ExtDeskNet
{
    /// <summary>
    /// The named fonts the screens and printouts use: family, size in points and style, as each name says.
    /// One shared instance a name.
    /// </summary>
    public static class ExtDesk_Font
    {
        public static readonly Font Arial_10pt_Bold = new Font("Arial", 10F, FontStyle.Bold);
        public static readonly Font Arial_10pt_Regular = new Font("Arial", 10F, FontStyle.Regular);
        public static readonly Font Arial_11pt_Bold = new Font("Arial", 11F, FontStyle.Bold);
        public static readonly Font Arial_11pt_Regular = new Font("Arial", 11F, FontStyle.Regular);
        public static readonly Font Arial_12pt_Bold = new Font("Arial", 12F, FontStyle.Bold);
        public static readonly Font Arial_12pt_Regular = new Font("Arial", 12F, FontStyle.Regular);
        public static readonly Font Arial_14pt_Bold = new Font("Arial", 14F, FontStyle.Bold);
        public static readonly Font Arial_14pt_Regular = new Font("Arial", 14F, FontStyle.Regular);
        public static readonly Font Arial_16pt_Bold = new Font("Arial", 16F, FontStyle.Bold);
        public static readonly Font Arial_16pt_Regular = new Font("Arial", 16F, FontStyle.Regular);
        public static readonly Font Arial_18pt_Regular = new Font("Arial", 18F, FontStyle.Regular);
        public static readonly Font Arial_22pt_Regular = new Font("Arial", 22F, FontStyle.Regular);
        public static readonly Font Arial_30pt_Regular = new Font("Arial", 30F, FontStyle.Regular);
        public static readonly Font Arial_6pt_Regular = new Font("Arial", 6F, FontStyle.Regular);
        public static readonly Font Arial_8pt_Bold = new Font("Arial", 8F, FontStyle.Bold);
        public static readonly Font Arial_8pt_Regular = new Font("Arial", 8F, FontStyle.Regular);
        public static readonly Font Arial_9pt_Bold = new Font("Arial", 9F, FontStyle.Bold);
        public static readonly Font Arial_9pt_Regular = new Font("Arial", 9F, FontStyle.Regular);
        public static readonly Font CourierNew_10pt_Regular = new Font("Courier New", 10F, FontStyle.Regular);
        public static readonly Font CourierNew_9pt_Regular = new Font("Courier New", 9F, FontStyle.Regular);
        public static readonly Font LucidaConsole_10pt_Regular = new Font("Lucida Console", 10F, FontStyle.Regular);
        public static readonly Font LucidaConsole_10pt_Underline = new Font("Lucida Console", 10F, FontStyle.Underline);
        public static readonly Font LucidaConsole_11pt_Regular = new Font("Lucida Console", 11F, FontStyle.Regular);
        public static readonly Font LucidaConsole_8pt_Regular = new Font("Lucida Console", 8F, FontStyle.Regular);
        public static readonly Font Marlett_10pt_Regular = new Font("Marlett", 10F, FontStyle.Regular);
        public static readonly Font MicrosoftSansSerif_12pt_Bold = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        public static readonly Font MicrosoftSansSerif_14pt_Bold = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        public static readonly Font MicrosoftSansSerif_8pt_Regular = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular);
        public static readonly Font SegoeUI_10pt_Bold = new Font("Segoe UI", 10F, FontStyle.Bold);
        public static readonly Font SegoeUI_10pt_Regular = new Font("Segoe UI", 10F, FontStyle.Regular);
        public static readonly Font SegoeUI_12pt_Bold = new Font("Segoe UI", 12F, FontStyle.Bold);
        public static readonly Font SegoeUI_8pt_Bold = new Font("Segoe UI", 8F, FontStyle.Bold);
        public static readonly Font SegoeUI_8pt_Regular = new Font("Segoe UI", 8F, FontStyle.Regular);
        public static readonly Font Tahoma_12pt_Bold = new Font("Tahoma", 12F, FontStyle.Bold);
        public static readonly Font Verdana_10pt_Regular = new Font("Verdana", 10F, FontStyle.Regular);
    }
}
