using System;

namespace ExtCore
{
    /// <summary>
    /// Drives a progress bar and its label through one object; only Maximum tolerates a missing
    /// progress bar.
    /// </summary>
    public class ExtCore_IProgressBarControlSetInstance : ExtCore_IProgressBarControlSet
    {
        private ExtCore_IProgressBarControl iProgressBar = null;
        private ExtCore_ILabelControl iLabel = null;

        public ExtCore_IProgressBarControlSetInstance(ExtCore_IProgressBarControl iProgressbar, ExtCore_ILabelControl iLabel)
        {
            this.iProgressBar = iProgressbar;
            this.iLabel = iLabel;
        }

        /// Maximum value of the progress bar
        public int Maximum
        {
            get {
                // Gives 0 with no bar, so callers can query it even when none was supplied.
                if (iProgressBar == null)
                    return 0;
                else
                    return iProgressBar.Maximum;
            }
            set {
                /// We may expect this one to be set as null, hence, raise "no" errors
                /// conditionaly catch the to-be-set-null
                if(iProgressBar != null)
                    iProgressBar.Maximum = value;
            }
        }

        /// minimum value of the progress bar

        public int Minimum
        {
            // The other members use the bar and label directly and throw when either was passed as
            // null.
            get { return iProgressBar.Minimum; }
            set { iProgressBar.Minimum = value; }
        }
        public int Step
        {
            get { return iProgressBar.Step; }
            set { iProgressBar.Step = value; }
        }
        public string Text
        {
            get { return iLabel.Text; }
            set { iLabel.Text = value; }
        }

        /// Value of the progress bar - modified by the increment by the component
        public int Value
        {
            get { return iProgressBar.Value; }
            set { iProgressBar.Value = value; }
        }

        /// Initialize the Progress bar
        /// Text
        /// maximum
        public void Initialize(string strText, int intMax)
        {
            // Minimum is set before Maximum and Value is reset to 0 last so the bar starts empty
            // for the new range.
            iLabel.Text = strText;
            iProgressBar.Minimum = 0;
            iProgressBar.Maximum = intMax;
            iProgressBar.Value = 0;
        }

        public void Reset(int intMax)
        {
            iProgressBar.Minimum = 0;
            iProgressBar.Maximum = intMax;
            iProgressBar.Value = 0;
        }

        public void PerformStep()
        {
            iProgressBar.PerformStep();
        }
        /// Perform step
        /// Message to be displayed
        public void PerformStep(string strMessage)
        {
            // The bar moves before the label changes, so the message describes the step just
            // completed.
            iProgressBar.PerformStep();
            iLabel.Text = strMessage;
        }
    }
}
