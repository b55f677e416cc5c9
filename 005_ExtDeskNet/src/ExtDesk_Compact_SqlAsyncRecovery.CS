using ExtCore;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Threading;
using System.Security.Policy;

#nullable disable

namespace ExtDeskNet
    {
    public class ExtDesk_Compact_SqlAsyncRecovery : ExtDesk_Panel_Form

        {
        private ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent;
        private ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested;
        private ExtCore_SqlConn sqlconn;
        private ExtDesk_RichTextBox ctlMessage;
        private ExtDesk_TextBox ctlTimeRemaining;
        private bool isCancellingRequestConfirmed;
        private bool isCancellingInitiated;
        private bool isReconnected;
        private int delaySeconds;
        private int secondsLeft;
        private int reconnectAttempts;
        private string ThreadErrorMessage;
        private string ThreadErrorStackTrace;
        
        public ExtCore_ExceptionType exceptionType;
        public int initialDelaySeconds = 60;
        public int subsequentDelaySeconds = 60;
        public SqlResult sqlresult = SqlResult.NotSet;
        public Thread ReconnectThread;

        public ExtDesk_Compact_SqlAsyncRecovery(ExtCore_Context context, Control controlOwner, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested)
            : base(context, controlOwner)
            {
            this.WindowId = 54106;
            this.WindowPreferenceVersion = 1;
            this.sqlconn = sqlconn;
            this.methodTransactionIndependent = methodTransactionIndependent;
            this.methodTransactionNested = methodTransactionNested;
            this.AutoCancel = false;
            }

        public void MaxExecutionTimeoutsReached()
            {
            ExtDesk_MessageBox.DisplayError("The maximum number of execution timeouts has been reached.  Bulk operation will be terminated before completion.");
            this.ReturnToParentForm(DialogResult.Cancel);
            return;
            }

        private void OnClickCancel(object sender, EventArgs args)
            {
            this.isCancellingInitiated = true;

            if (ExtDesk_MessageBox.VerifyIntent_Question_YesNo_DefaultNo("Please verify that you wish to cancel the current process by pressing the Yes button.  Otherwise, please press the No button.") != DialogResult.Yes)
                {
                this.isCancellingInitiated = false;
                return;
                }

            this.isCancellingRequestConfirmed = true;
            }

        public override void OnFormClosing(object sender, FormClosingEventArgs args)
            {
            if (this.isReconnected)
                return;

            if (!this.isCancellingRequestConfirmed)
                {
                args.Cancel = true;
                return;
                }
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            this.SupportsResizing = true;
            this.Text = "Restoring Connection";

            layout.OpenColumn();

            ctlMessage = layout.CreateRichTextBox(340, 100, false);
            layout.x = layout.x + 100;
            layout.y = layout.y + 10;
            ctlTimeRemaining = layout.CreateTextBox(null, 140, 100);
            ctlTimeRemaining.SetFontBold();
            ctlTimeRemaining.TextAlign = HorizontalAlignment.Center;

            layout.CloseColumn();

            this.CreateControlButton("Cancel", new EventHandler(this.OnClickCancel));

            this.secondsLeft = this.delaySeconds = this.initialDelaySeconds;

            this.SetMessageText();
            this.SetTimerText();

            this.ReconnectThread = new Thread(Reconnect);
            this.ReconnectThread.Start();

            return;
            }

        private void CloseForm()
            {
            if (this.isCancellingRequestConfirmed)
                this.ReturnToParentForm(DialogResult.Cancel);
            else
                this.ReturnToParentForm(DialogResult.OK);

            return;
            }

        private void ProcessThreadError()
            {
            throw new ExtCore_Exception("Thread error: \r\n\r\n" + this.ThreadErrorMessage + "\r\n\r\n" + this.ThreadErrorStackTrace);
            }

        private void Reconnect()
            {
            try
                {
                while (true)
                    {
                    if (isCancellingRequestConfirmed)
                        break;

                    if (isCancellingInitiated)
                        {
                        Thread.Sleep(1000);
                        continue;
                        }

                    this.reconnectAttempts += 1;

                    for (int i = 0; i < this.delaySeconds; i++)
                        {
                        if (this.isCancellingRequestConfirmed)
                            break;

                        if (isCancellingInitiated)
                            {
                            Thread.Sleep(1000);
                            continue;
                            }

                        this.secondsLeft = this.delaySeconds - i;
                        this.ctlTimeRemaining.Invoke(new ExtCore_Delegate_NoParms(this.SetTimerText));
                        Thread.Sleep(1000);
                        }

                    if (isCancellingRequestConfirmed)
                        break;

                    if (isCancellingInitiated)
                        {
                        Thread.Sleep(1000);
                        continue;
                        }

                    this.delaySeconds = this.subsequentDelaySeconds;

                    try
                        {
                        sqlconn.RecreateNativeConnection();
                        sqlconn.Open();
                        this.isReconnected = true;
                        this.sqlresult = SqlResult.OK;
                        break;
                        }
                    catch (Exception)
                        {
                        this.exceptionType = ExtCore_ExceptionType.SqlConnection;
                        }
                    }

                this.Invoke(new ExtCore_Delegate_NoParms(this.CloseForm));
                }
            catch (Exception e)
                {
                this.ThreadErrorMessage = e.GetMessage();
                this.ThreadErrorStackTrace = e.StackTrace;

                try
                    {
                    this.Invoke(new ExtCore_Delegate_NoParms(this.ProcessThreadError));
                    }
                catch (Exception e2)
                    {
                    string msg = e2.Message;
                    }

                return;
                }
            }

        private void SetMessageText()
            {
            switch (this.exceptionType)
                {
                case ExtCore_ExceptionType.SqlConnection:
                    SetMessageText_ConnectionError();
                    break;

                case ExtCore_ExceptionType.Deadlock:
                    SetMessageText_Deadlock();
                    break;

                case ExtCore_ExceptionType.ExecutionTimeout:
                    SetMessageText_ExecutionTimeout();
                    break;

                default:
                    throw new ExtCore_Exception("Exception type should have been set by caller.");
                }
            }

        private void SetTimerText()
            {
            if (this.secondsLeft <= 60)
                {
                this.ctlTimeRemaining.Text = String.Format("{0} seconds", this.secondsLeft);
                return;
                }

            int minutes = this.secondsLeft / 60;
            int remain = this.secondsLeft % 60;

            this.ctlTimeRemaining.Text = String.Format("{0} minutes {1} seconds", minutes, remain);
            return;
            }

        private void SetMessageText_ConnectionError()
            {
            this.ctlMessage.Text = "While processing a transaction, the connection to the Trail Blazer server was unexpectedly broken.  When the wait timer below expires, we will attempt to reestablish the connection and restart the transaction.  If you wish to discontinue the recovery process, you can press the Cancel button at any time.";
            }

        private void SetMessageText_Deadlock()
            {
            this.ctlMessage.Text = "While processing a transaction, SQL Server determined that a deadlock situation occurred, and terminated this transaction.  A deadlock situation can occur where two transactions are simultaneously waiting on resources the other transaction holds.  When the wait timer below expires, we will attempt to restart the transaction.  If you wish to discontinue the recovery process, you can press the Cancel button at any time.";
            }

        private void SetMessageText_ExecutionTimeout()
            {
            this.ctlMessage.Text = "While processing a transaction, an execution timeout error was returned by the server.  When the wait timer below expires, we will attempt to restart the transaction.  If you wish to discontinue the recovery process, you can press the Cancel button at any time.";
            }
        }
    }
