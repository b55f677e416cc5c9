/*
 * Builds a poll summary report from the voter answers to one poll chosen in a modal dialog. Run
 * loads the answer rows through TrlDesk_Card_Reports_Data and walks them in order. As it goes it
 * emits print objects: a report header, a question heading when the question text changes, a
 * separator before each later question, and one answer line per run of rows with the same answer
 * text. Each answer line carries counts by sex and by age band, kept in local counters that are
 * flushed and reset when the answer text changes and once more after the last row. The choice
 * dialog is freed in a finally block on every exit from Run.
 */
using System.Drawing;
using System;
using TrlCore;
using System.Data;
using ExtDeskNet;
using ExtCore;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;
using System.Runtime.CompilerServices;
using FecDisclosure;
using Newtonsoft.Json;

namespace TrlDeskNet
{
    /// <summary>
    /// Print document whose content is a list of TrlDesk_PrintObj_Poll_Summary objects, each tagged
    /// with a bodyStyle of "header", "question", "answer" or "newrow".
    /// </summary>
    public class TrlDesk_PrintDoc_Poll_Summary : TrlDesk_PrintDocument
    {
        public bool newHeader = false;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        public string bodyStyle;


        /// <summary>
        /// Re-exposes the inherited context publicly; the dialog, the data filter and every print
        /// object are built from it.
        /// </summary>
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// The report id and preference version are assigned before ProcessPreferences is called.
        /// </summary>
        public TrlDesk_PrintDoc_Poll_Summary(TrlCore_Context context)
            : base(context)
        {
            ReportId = 53216;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Adds an answer line holding just a name and a count; the sex and age-band fields of the
        /// print object are left unset here.
        /// </summary>
        public void CreateAnswer(string strName, int intCount)
        {
            TrlDesk_PrintObj_Poll_Summary printObj = new TrlDesk_PrintObj_Poll_Summary(context);
            printObj.bodyStyle = "answer";
            printObj.AnswerName = strName;
            printObj.AnswerCount = intCount.ToString();
            AddPrintObjects(printObj);
        }

        /// <summary>
        /// Hides the base Launch: it takes the context from the sender and passes a new instance of
        /// this document to the base Launch.
        /// </summary>
        new public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Poll_Summary(context));
        }
        /// <summary>
        /// Returns true when it stops early, on a cancelled dialog or no poll chosen, having added
        /// no print objects, and false once the whole report has been added.
        /// </summary>
        public override bool Run()
        {
            TrlDesk_Compact_Report_Choice choices = new TrlDesk_Compact_Report_Choice(context, null, "POLL");
            TrlDesk_PrintObj_Poll_Summary printObj; int pollId;

            // The dialog is shown before the try block, so the finally that frees it covers every
            // return below.
            choices.LaunchAsModalDialog();
            try
            {
                // A cancelled dialog sets Cancel and ends without adding any print objects.
                if (choices.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                // An id of 0 is treated below as no poll selected.
                pollId = choices.ctlChoices.GetId();

                if (choices == null)
                {
                    MessageBox.Show("Error in selecting Poll");
                    return true;
                }
                else
                {
                    if (pollId == 0)
                    {
                        MessageBox.Show("No Poll selected");
                        return true;
                    }
                }

                ///-------Filter Data----------
                TrlDesk_Card_Reports_Data filter = new TrlDesk_Card_Reports_Data(context, choices);
                // Loads the voter answer rows into filter.sqlvoterpollanswer, which the loop below
                // reads row by row.
                filter.Rpt_byPoll_Summary();

                printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                printObj.bodyStyle = "header";
                printObj.header = "Poll";
                AddPrintObjects(printObj);

                // Per-answer counters: L_count is the row total for the current answer, M/F/U
                // split those rows by sex and the T fields by age band. Each row adds one to
                // exactly one sex counter and one age-band counter, so each of those two sets sums
                // to L_count.
                int L_count = 0,
                    M_count=0,
                    F_count=0,
                    U_count=0,
                    T18_25=0,
                    T26_35=0,
                    T36_45=0,
                    T46_55=0,
                    T56_65=0,
                    T66_75=0,
                    T75_=0,
                    T_unk=0;


                // strAnswerCheck holds the answer text of the group being counted and
                // strQuestionCheck the question text of the last heading; an empty strAnswerCheck
                // marks that no row has been seen yet.
                string strAnswerCheck = "", strQuestionCheck="";
                int i = 0;
                System.TimeSpan diff1;
                int diff;

                for (i = 0; i < filter.sqlvoterpollanswer.dtable.Rows.Count; i++)
                {
                    // GetData(i) loads row i into the answer, question and voter fields read
                    // below.
                    filter.sqlvoterpollanswer.GetData(i);
                    // On the first row, remember its answer and emit the heading for its question.
                    if (strAnswerCheck == "")
                    {
                        strAnswerCheck = filter.sqlvoterpollanswer.sqlpollanswer.Answer.Text;

                        printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                        printObj.bodyStyle = "question";
                        printObj.QuestionName = filter.sqlvoterpollanswer.sqlpollquestion.Question.Text;
                        AddPrintObjects(printObj);
                        strQuestionCheck= filter.sqlvoterpollanswer.sqlpollquestion.Question.Text;
                    }

                    // The answer text changed, so the counts gathered so far belong to the
                    // previous answer: they are written out as an answer line, reset, and the new
                    // answer becomes the current group. Grouping is by consecutive rows only, so
                    // the same answer text appearing again later starts a new line.
                    if (strAnswerCheck != filter.sqlvoterpollanswer.sqlpollanswer.Answer.Text)
                    {
                        printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                        printObj.bodyStyle = "answer";
                        printObj.AnswerName = strAnswerCheck;
                        printObj.AnswerCount = L_count.ToString();
                        printObj.strM= M_count.ToString();
                        printObj.strF = F_count.ToString();
                        printObj.strU = U_count.ToString();
                        printObj.str18_25 = T18_25.ToString();
                        printObj.str26_35 = T26_35.ToString();
                        printObj.str36_45 = T36_45.ToString();
                        printObj.str46_55 = T46_55.ToString();
                        printObj.str56_65 = T56_65.ToString();
                        printObj.str66_75 = T66_75.ToString();
                        printObj.str75_ = T75_.ToString();
                        printObj.strUnk = T_unk.ToString();

                        AddPrintObjects(printObj);

                        L_count = 0;
                        M_count = 0;
                        F_count = 0;
                        U_count = 0;

                        T18_25 = 0;
                        T26_35 = 0;
                        T36_45 = 0;
                        T46_55 = 0;
                        T56_65 = 0;
                        T66_75 = 0;
                        T75_ = 0;
                        T_unk=0;

                        strAnswerCheck = filter.sqlvoterpollanswer.sqlpollanswer.Answer.Text;
                        // A change of question, checked only when the answer also changed, adds a
                        // "newrow" separator and then the new question heading.
                        if (strQuestionCheck != filter.sqlvoterpollanswer.sqlpollquestion.Question.Text)
                        {
                            printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                            printObj.bodyStyle = "newrow";
                            AddPrintObjects(printObj);

                            printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                            printObj.bodyStyle = "question";
                            printObj.QuestionName = filter.sqlvoterpollanswer.sqlpollquestion.Question.Text;
                            AddPrintObjects(printObj);
                            strQuestionCheck = filter.sqlvoterpollanswer.sqlpollquestion.Question.Text;
                        }

                    }

                    // Counted after any flush above, so this row goes to the new group.
                    L_count++;

                    // Upper-casing lets "m" and "f" count as M and F; an empty or any other value
                    // counts as unknown.
                    switch (filter.sqlvoterpollanswer.sqlvoter.Sex.Text.ToUpper())
                    {
                        case "M":
                            M_count++;
                            break;
                        case "F":
                            F_count++;
                            break;
                        default:
                            U_count++;
                            break;
                    }

                    // Age in whole years: the birth date minus now is negative for a past date,
                    // Negate makes it positive, and Days / 365 truncates. For example, 11000 days
                    // gives 30. A future birth date gives a negative age.
                    diff1 =filter.sqlvoterpollanswer.sqlvoter.BirthDate.Data.Subtract(DateTime.Now);
                    diff1 = diff1.Negate();
                    diff = (diff1.Days / 365);

                    // Bands are 18–25, 26–35, 36–45, 46–55, 56–65, 66–75, and 76–99 in T75_; an
                    // age of 17 or less, 100 or more, or a negative age goes to T_unk. For
                    // example, 40 lands in T36_45 and 76 in T75_.
                    if (diff > 17 && diff <= 25)
                        T18_25++;
                    else
                    {
                        if (diff > 25 && diff <= 35)
                            T26_35++;
                        else
                        {
                            if (diff > 35 && diff <= 45)
                                T36_45++;
                            else
                            {
                                if (diff > 45 && diff <= 55)
                                    T46_55++;
                                else
                                {
                                    if (diff > 55 && diff <= 65)
                                        T56_65++;
                                    else
                                    {
                                        if (diff > 65 && diff <= 75)
                                            T66_75++;
                                        else
                                        {
                                            if (diff > 75 && diff <= 99)
                                                T75_++;
                                            else
                                                T_unk++;
                                        }
                                    }
                                }
                            }
                        }
                    }


                }


                // Flushes the last group. With no rows at all this still adds one answer line with
                // an empty name and every count at zero.
                printObj = new TrlDesk_PrintObj_Poll_Summary(context);
                printObj.bodyStyle = "answer";
                printObj.AnswerName = strAnswerCheck;
                printObj.AnswerCount = L_count.ToString();
                printObj.strM = M_count.ToString();
                printObj.strF = F_count.ToString();
                printObj.strU = U_count.ToString();
                printObj.str18_25 = T18_25.ToString();
                printObj.str26_35 = T26_35.ToString();
                printObj.str36_45 = T36_45.ToString();
                printObj.str46_55 = T46_55.ToString();
                printObj.str56_65 = T56_65.ToString();
                printObj.str66_75 = T66_75.ToString();
                printObj.str75_ = T75_.ToString();
                printObj.strUnk = T_unk.ToString();

                AddPrintObjects(printObj);

            }
            finally
            {
                // Runs on every exit after the dialog was shown, including the early returns.
                choices.FreeResources();
            }


            return false;
        }

    }
}
