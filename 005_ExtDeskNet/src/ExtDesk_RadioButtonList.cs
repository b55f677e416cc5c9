/*
 * Stacks labels and radio buttons vertically inside a panel and reports which radio button is
 * checked. Each added control is placed below the summed height of the controls already present,
 * and SelectedRadioButton scans the children for the first checked one.
 */
using ExtCore;
using System;
using System.Windows.Forms;


namespace ExtDeskNet
{

    public class ExtDesk_RadioButtonList : ExtDesk_Panel
    {
        public ExtCore_DescObj                      Dobj { get; set; }

        public ExtDesk_RadioButtonList(ExtCore_Context context) : base(context)
        {
        }

        public ExtDesk_RadioButton SelectedRadioButton { get { return (FindValue()); } }

        /// <summary>
        /// The control grows by 5 pixels, sits at left 0, is 20 pixels narrower than the panel, and
        /// goes 3 pixels below the summed heights of existing children. Because that sum ignores
        /// offsets, only the first control is shifted: a 25-pixel first child at top 3 ends at 28,
        /// and the next one is placed at 25+3 = 28, flush with it.
        /// </summary>
        public void AddLabel(ExtDesk_Label label)
        {
            Int32   far = 3;

            label.Height += 5;
            label.Left  = 0;
            label.Top   = GetCurrentHeight() + far;
            label.Width = this.Width - 20;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Uses the same placement rule as AddLabel, so labels and radio buttons share one running
        /// height.
        /// </summary>
        public void AddRadioButton(ExtDesk_RadioButton radiobutton)
        {
            Int32   far = 3;

            radiobutton.Height += 5;
            radiobutton.Left    = 0;
            radiobutton.Top     = GetCurrentHeight() + far;
            radiobutton.Width   = this.Width - 20;
            this.Controls.Add(radiobutton);
        }

        public void Arrange()
        {
        }

        public void Clear()
        {
            this.Controls.Clear();
        }

        /// <summary>
        /// Returns the first checked radio button in Controls order, skipping labels and other
        /// children. It returns null when none is checked or the panel is empty.
        /// </summary>
        public ExtDesk_RadioButton FindValue()
        {
            ExtDesk_RadioButton     control;

            control = null;
            foreach (Control x in this.Controls)
            {
                if ((x != null) && (x is ExtDesk_RadioButton))
                {
                    control = (ExtDesk_RadioButton)x;
                    if (((ExtDesk_RadioButton)x).Checked)
                    {
                        return (control);
                    }
                }
            }
            return (null);
        }

        /// <summary>
        /// Sums the heights of all children regardless of where they sit; an empty panel gives 0.
        /// </summary>
        public Int32 GetCurrentHeight()
        {
            Int32   height;

            height = 0;
            foreach (Control c in this.Controls)
            {
                height += c.Height;
            }
            return (height);
        }

        public void OnSizeChanged(Object sender, EventArgs evArgs)
        {
            Arrange();
        }

        public void Prepare()
        {
        }
    }

}
