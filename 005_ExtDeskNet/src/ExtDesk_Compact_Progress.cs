using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Small progress dialog: a step bar with its label and a Cancel button (and a Pause button
    /// when ShowPause is set). With ShowTwoLevels an overall bar and label stand above the step
    /// bar; otherwise the overall bar is the step bar. Cancel is raised by the Cancel button and is
    /// polled by the caller.
    /// </summary>
    public class ExtDesk_Compact_Progress : ExtDesk_Panel_Form, ExtCore_IProgressForm
    {
        public bool Cancel { get; set; }
        public bool Paused { get; set; }
        public bool ShowPause { get; set; }
        public bool ShowTwoLevels { get; set; }
        public int Maximum { get; set; }
        public int OverallLabelHeight { get; set; }
        public int StepLabelHeight { get; set; }
        public int ProgressBarWidth { get; set; } = 300;

        public ExtDesk_ProgressBar progressbar { get; set; }
        public ExtDesk_Label label { get; set; }
        public ExtDesk_ProgressBar progressbarOverall { get; set; }
        public ExtDesk_Label labelOverall { get; set; }
        public ExtDesk_Button Button_Pause { get; set; }
        public ExtDesk_ControlSet_Progress ControlSet { get; set; }
        public ExtDesk_ControlSet_Progress ControlSet_Overall { get; set; }

        public int CurrentValue
        {
            get { return progressbar.Value; }
            set { progressbar.Value = Math.Min(Math.Max(value, progressbar.Minimum), progressbar.Maximum); }
        }

        public ExtDesk_Compact_Progress(ExtCore_Context context, object objOwner, int intMaximum) : base(context, objOwner)
        {
            Maximum = intMaximum;
            Text = "Progress";
            AutoCancel = true;
        }

        public override void PrepareControlButtons()
        {
            CreateControlButton_Cancel();
            if (ShowPause)
            {
                Button_Pause = CreateControlButton("  Pause", OnClickPause);
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenSection();
            layout.OpenColumn();
            if (ShowTwoLevels)
            {
                layout.OpenGroup("Overall Progress");
                layout.y += 5;
                progressbarOverall = layout.CreateProgressBar(ProgressBarWidth, 12);
                progressbarOverall.Step = 1;
                layout.NewLine();
                layout.y += 5;
                labelOverall = (OverallLabelHeight == 0) ? layout.CreateLabel("", ProgressBarWidth) : layout.CreateLabel("", ProgressBarWidth, OverallLabelHeight);
                layout.NewLine();
                layout.CloseGroup();
                layout.OpenGroup("Step Progress");
            }
            else
            {
                layout.OpenGroup("Progress");
            }
            layout.y += 5;
            progressbar = layout.CreateProgressBar(ProgressBarWidth, 12);
            progressbar.Step = 1;
            layout.NewLine();
            layout.y += 5;
            label = (StepLabelHeight == 0) ? layout.CreateLabel("", ProgressBarWidth) : layout.CreateLabel("", ProgressBarWidth, StepLabelHeight);
            layout.NewLine();
            layout.CloseGroup();
            layout.CloseColumn();
            layout.CloseSection();

            ControlSet = new ExtDesk_ControlSet_Progress(context, progressbar, label);
            if (ShowTwoLevels)
            {
                ControlSet_Overall = new ExtDesk_ControlSet_Progress(context, progressbarOverall, labelOverall);
            }
            else
            {
                progressbarOverall = progressbar;
                labelOverall = label;
                ControlSet_Overall = ControlSet;
            }
            Reset(Maximum);
        }

        public ExtDesk_Compact_Progress(ExtCore_Context context, object objOwner) : this(context, objOwner, 0)
        {
        }

        /// <summary>
        /// Makes the progress form ExtCore asks for through context.global.Delegate_GetIProgressForm.
        /// </summary>
        public static ExtDesk_Compact_Progress GetInstance(ExtCore_Context context, object objOwner)
        {
            return new ExtDesk_Compact_Progress(context, objOwner);
        }

        public ExtCore_ControlSet_Progress_Base GetControlSet_Overall()
        {
            return ControlSet_Overall;
        }

        public void Launch()
        {
            LaunchAsModelessDialog();
        }

        public void Launch(Control controlOwner)
        {
            LaunchAsModelessDialog(controlOwner);
        }

        public override async Task<int> ActionCancel()
        {
            Cancel = true;
            Paused = false;
            return 0;
        }

        public void OnClickPause(object sender, EventArgs evArgs)
        {
            Paused = !Paused;
            Button_Pause.Text = Paused ? "  Resume" : "  Pause";
        }

        /// <summary>
        /// While the Pause button is down the caller waits here, with messages pumped, until Resume
        /// or Cancel is pressed.
        /// </summary>
        public void PauseIfRequested()
        {
            while (Paused && !Cancel)
            {
                ExtCore_Application.DoEvents(context);
                System.Threading.Thread.Sleep(50);
            }
        }

        public void RegisterPauseIfRequestedWithDatabase(ExtCore_SqlTable sqltable)
        {
            sqltable.sqldatabase.PauseIfRequested += PauseIfRequested;
        }

        public void UnRegisterPauseIfRequestedWithDatabase(ExtCore_SqlTable sqltable)
        {
            sqltable.sqldatabase.PauseIfRequested -= PauseIfRequested;
        }

        public void Close()
        {
            ReturnToParentForm(DialogResult.OK);
        }

        public void Reset(int intMax)
        {
            Maximum = intMax;
            if (ControlSet == null)
            {
                return;
            }
            ControlSet.Reset(intMax);
            ExtCore_Application.DoEvents(context);
        }

        public void ResetOverall(int intMax)
        {
            if (ControlSet_Overall == null)
            {
                Maximum = intMax;
                return;
            }
            ControlSet_Overall.Reset(intMax);
            ExtCore_Application.DoEvents(context);
        }

        public void SetText(string strText)
        {
            label.Text = strText;
            label.Refresh();
        }

        public void SetStartLocationToCenterParent()
        {
            StartPosition = FormStartPosition.CenterParent;
        }

        public void Step()
        {
            ControlSet.Step();
            ExtCore_Application.DoEvents(context);
        }

        public void Step(int intStep)
        {
            CurrentValue = progressbar.Value + intStep;
            ExtCore_Application.DoEvents(context);
        }

        public void Step(string strMessage)
        {
            ControlSet.Step(strMessage);
            ExtCore_Application.DoEvents(context);
        }
    }
}
