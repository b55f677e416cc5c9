/*
 * A ToolStripLabel that carries an ExtDesk_ToolStripItemExtension in its base Tag and exposes its
 * own Tag through that extension. It provides lazily built, process-wide regular, bold and
 * underline fonts shared with the item extension methods. Disposal deregisters any click wrapper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripLabel : ToolStripLabel
    {
        private static Font _Font_Regular;
        private static Font _Font_Bold;
        private static Font _Font_Underline;

        public ExtCore_Context context { get; set; }

        /// <summary>
        /// Hides the base Tag so that user data goes to Extension.Tag and cannot overwrite the
        /// extension object.
        /// </summary>
        public object Tag
        {
            get
            {
                return Extension.Tag;
            }

            set
            {
                Extension.Tag = value;
            }
        }

        /// <summary>
        /// Built on first use from Font_Regular, so Font_Regular is resolved first; later calls
        /// return the same instance.
        /// </summary>
        public static Font Font_Bold
        {
            get
            {
                if (_Font_Bold == null)
                {
                    _Font_Bold = new Font(Font_Regular, FontStyle.Bold);
                }

                return _Font_Bold;
            }
        }

        public static Font Font_Regular
        {
            get
            {
                // The regular font is copied from a throwaway ToolStripLabel, so it matches the
                // default ToolStripLabel font.
                if (_Font_Regular == null)
                {
                    using (ToolStripLabel toolstriplabel = new ToolStripLabel())
                    {
                        _Font_Regular = toolstriplabel.Font;
                    }
                }

                return _Font_Regular;
            }
        }

        public static Font Font_Underline
        {
            get
            {
                if (_Font_Underline == null)
                {
                    _Font_Underline = new Font(Font_Regular, FontStyle.Underline);
                }

                return _Font_Underline;
            }
        }

        public ExtDesk_ToolStripItemExtension Extension
        {
            get
            {
                return (ExtDesk_ToolStripItemExtension)base.Tag;
            }
        }

        public ExtDesk_ToolStripLabel(ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
        }

        /// <summary>
        /// The IsDisposed check keeps a second Dispose from deregistering again. Deregistration
        /// runs only on the disposing path, where the extension object is still valid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                Extension.Deregister();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Overrides OnClick without calling base, so clicking the label does not raise its Click
        /// event and a registered click wrapper is not reached.
        /// </summary>
        protected override void OnClick(EventArgs eventargs)
        {
        }

        public void SetFontBold()
        {
            this.Font = Font_Bold;
        }

        public void SetFontRegular()
        {
            this.Font = Font_Regular;
        }

        public void SetFontUnderline()
        {
            this.Font = Font_Underline;
        }
    }
}
