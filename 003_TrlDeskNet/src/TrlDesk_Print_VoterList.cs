/*
 * Prints a table of voters, one line per voter with ID, name, home address, phone, age, party and
 * e-mail, either to a preview card or straight to a printer the user picks. Launch first has
 * EnsureDataPresent load the columns it needs, then builds the print document and registers
 * BeginPrint, PrintPage and EndPrint on it. BeginPrint resets the shared PageNum and PrintRow
 * counters. Each PrintPage call draws the title and the shaded heading, then draws view rows
 * through PrintPage_Row until the page is full. PrintRow keeps its value between page calls, so
 * the next page starts at the first row that did not fit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Drawing.Printing;


//my additions
using System.IO; //for working with files
using System.Text; // For StringBuilder

namespace TrlDeskNet
{
    public class TrlDesk_Print_VoterList : TrlDesk_Print
    {
    /// <summary>
    /// Source of every printed value; it must be assigned before Launch, because EnsureDataPresent
    /// and every page read from it.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_Print_VoterList( TrlCore_Context context ) : base(context)
    {
    }

    /// <summary>
    /// Resets both counters at the start of a print job, so page numbering and the row cursor do
    /// not carry over from an earlier pass.
    /// </summary>
    private void BeginPrint(object sender, PrintEventArgs printeventargs)
    {
        PageNum = 0;
        PrintRow = 0;
    }

    private void EndPrint(object sender, PrintEventArgs printeventargs) 
    {
    }


    /// <summary>
    /// The columns requested between the Open and Close calls are the ones PrintPage_Row reads, so
    /// a new printed column needs its own EnsureSelected here.
    /// </summary>
    public void EnsureDataPresent() 
    {
        sqlvoter.EnsureDataPresentOpen();
        sqlvoter.EnsureSelected( sqlvoter.ContactId );
        sqlvoter.EnsureSelected( sqlvoter.LastName );
        sqlvoter.EnsureSelected( sqlvoter.FirstName );
        sqlvoter.EnsureSelected( sqlvoter.MiddleName );
        sqlvoter.EnsureSelected( sqlvoter.sqladdressHome.Street );
        sqlvoter.EnsureSelected( sqlvoter.sqladdressHome.Street2 );
        sqlvoter.EnsureSelected( sqlvoter.sqladdressHome.City );
        sqlvoter.EnsureSelected( sqlvoter.sqladdressHome.State );
        sqlvoter.EnsureSelected( sqlvoter.sqladdressHome.ZipCode );
        sqlvoter.EnsureSelected( sqlvoter.PhoneHome );
        sqlvoter.EnsureSelected( sqlvoter.BirthDate );
        sqlvoter.EnsureSelected( sqlvoter.Party );
        sqlvoter.EnsureSelected( sqlvoter.EmailAddress );
        sqlvoter.EnsureDataPresentClose();
    }


    public void Launch() 
    {
        EnsureDataPresent();
        // If the user cancels loading the data, no dialog or document is created.
        if (sqlvoter.EnsureDataPresentCancelled) return;

        PrintFont = ExtDesk_Font.Arial_8pt_Regular;
        TitleFont = ExtDesk_Font.Arial_12pt_Bold;
        Title2Font = ExtDesk_Font.Arial_8pt_Bold;

        ctlPrint = new PrintDialog();
        ctlPrint.UseEXDialog = true;

        PageSettings pagesettings;
        PrinterSettings printersettings = new PrinterSettings();
        // The dialog and the document (set below) share one PrinterSettings object, so a printer
        // chosen in the dialog is the one pd.Print uses.
        ctlPrint.PrinterSettings = printersettings;

        // Show the standard print dialog and allow the user to make adjustments without having to modify the printersettings property
        DialogResult result = DialogResult.OK;

		ExtDesk_PrintDocument pd = new ExtDesk_PrintDocument( this.context );
		pd.PrinterSettings = printersettings;

		// The report id and preference version are set before ProcessPreferences, so that call
		// sees them.
		pd.ReportId = 53311;
       	pd.ReportPreferenceVersion = 1;
		pd.ProcessPreferences();

        // The layout takes its metrics from the document's default page settings after preferences
        // have been processed.
        pagesettings = pd.DefaultPageSettings;
        SetPageMetricsNew( pagesettings );

        // Set the PrintPage event to point to the code that prints the list
        pd.RegisterBeginPrint(
            new PrintEventHandler(
            this.BeginPrint));
        pd.RegisterPrintPage(
            new PrintPageEventHandler(
            this.PrintPage));
        pd.RegisterEndPrint(
            new PrintEventHandler(
            this.EndPrint));

        // Print the list

        if (PreviewBeforePrinting)
        {
            // Preview path: the card gets both the document and this print object, and no print
            // dialog is shown here.
            ExtDesk_Card_PrintPreview dlogpp = 
                new ExtDesk_Card_PrintPreview( this.context, this.formParent, this.ReportTitle );
            dlogpp.ctlPrintPreview.Document = pd;

            dlogpp.PrintObj = this;
            this.formParent.CallDialogDepending( dlogpp );
        }
        else
        {
            // Without preview, printing starts only when the dialog returns OK.
            result = ctlPrint.ShowDialog();
            if (result == DialogResult.OK) pd.Print();
        }
    }


    private void PrintPage(Object sender, PrintPageEventArgs printpageeventargs)
        {
        PrintPageProlog(sender, printpageeventargs);

        MarginLeft = 10;
        x = MarginLeft;
        y = MarginTop;

        Font = TitleFont;
        DrawString(this.context.global.VoterTitle + " List", false);

        Font = PrintFont;
        String s1 = "Date/Time: " + DateTime.Now.ToString("g") + "   Page: " + PageNum.ToString();
        int j1 = MeasureStringWidth(s1);
        // The stamp is aligned to the body's right edge and then moved 80 units further right;
        // with BodyWidth 750 and a 150-wide string, x = 10 + 750 - 150 + 80 = 690.
        x = this.MarginLeft + this.BodyWidth - j1;
        x += 80;
        DrawString( s1 );

        // The heading drops 15 extra units only when PageNum is 1.
        if (PageNum == 1) y += 15;
        y += 20;

        xCol = this.MarginLeft;
        x = xCol;

           // Print heading
        xCol = this.MarginLeft;
        x = xCol;
        DrawHorizontalLine(Pens.Gray);

        y++;
        // Draws a 24-unit linen band behind the labels, and y then moves down 6 so the text sits
        // inside the band.
        FillRectangle(Brushes.Linen, -1, 24);
        y += 4;
        y += 2;

        // These widths match PrintPage_Row column by column, so each label sits over its values.
        DrawString("ID", 40);
        DrawString("Name", 130);   
        DrawString("Street", 160);
        DrawString("City", 90);
        DrawString("St", 25);
        DrawString("Zip Code", 70);
        DrawString("Home Phone", 90);
        DrawString("Age", 35);
        DrawString("Party", 35);
        DrawString("E-Mail", 170);

        y += 18;

        xCol = this.MarginLeft;
        x = xCol;
        DrawHorizontalLine(Pens.Gray);

        y += 4;


        // Print the rows
        y += 5;
        while ( this.PrintRow < this.sqlvoter.ViewRowCount ) 
        {
            ExtCore_Application.DoEvents( this.context );  // A TERRIBLE HACK!

            this.sqlvoter.GetDataThruView( this.PrintRow );

            // A row the view excludes is skipped and takes no space on the page.
            if( ! this.sqlvoter.RowIncluded )
            {
                this.PrintRow++;
                continue;
            }

            // A row starts only if at least 60 units remain above the body's bottom. With
            // MarginTop 50, BodyHeight 1000 and y 995, only 55 units are left, so the loop breaks
            // without advancing PrintRow and that row opens the next page.
            int RowHeight4 = 60;
            int spaceavailable = (this.MarginTop + this.BodyHeight) - y;
            if (RowHeight4 > spaceavailable) 
            {
                break;
            }

            PrintPage_Row();
            this.PrintRow++;
        }

        // While PrintRow is below the table's row count, HasMorePages stays true and the document
        // calls PrintPage again.
        if (this.PrintRow >= this.sqlvoter.dtable.Rows.Count)
              printpageeventargs.HasMorePages = false;
        else  printpageeventargs.HasMorePages = true;

    }


        private void PrintPage_Row()
        {
        Pen pen = new Pen(System.Drawing.Color.Black, 3f);

        MarginLeft = 10;
        this.xCol = this.MarginLeft;
        this.x = this.xCol;

        // The "######" format drops leading zeros, and an id of 0 prints as an empty string.
        DrawString( this.sqlvoter.ContactId.Data.ToString("######"), 40);

        String NameFull = sqlvoter.LastName.Text + ", " + sqlvoter.FirstName.Text;
        // The middle name is appended only when present, giving "Last, First Middle" with no
        // trailing space.
        if (sqlvoter.MiddleName.Text != "") NameFull += " " + sqlvoter.MiddleName.Text;
        DrawString( NameFull, 130 );

        String Street = this.sqlvoter.sqladdressHome.Street.Text;

        if( this.sqlvoter.sqladdressHome.Street2.Text != "" ) Street += ", " + this.sqlvoter.sqladdressHome.Street2.Text;

        DrawString( Street, 160);   
        DrawString( this.sqlvoter.sqladdressHome.City.Text, 90);
        DrawString( this.sqlvoter.sqladdressHome.State.Text, 25);   
        DrawString( this.sqlvoter.sqladdressHome.ZipCode.Text, 70);
        DrawString( this.sqlvoter.PhoneHome.Text, 90);
        // Age is birth date minus now, negated, with whole days divided by 365 and truncated;
        // 10,000 days gives 27.
        TimeSpan s0 = this.sqlvoter.BirthDate.Data.Subtract(DateTime.Now);
        s0 = s0.Negate();
        int i0 = s0.Days / 365;
        DrawString( i0.ToString(), 35);
        DrawString( this.sqlvoter.Party.Text, 35);
        // PrintFont is 6pt only around the e-mail column and goes back to 8pt, so the next page's
        // Font = PrintFont gets the regular size.
        PrintFont = ExtDesk_Font.Arial_6pt_Regular;
        DrawString( this.sqlvoter.EmailAddress.Text, 170);
        PrintFont = ExtDesk_Font.Arial_8pt_Regular;

        // Each row moves y down by 15 + 4 = 19 units, including the rule beneath it.
        y += 15;

        xCol = this.MarginLeft;
        x = xCol;
        DrawHorizontalLine(Pens.Gray);

        y += 4;
        this.RowHeight = 15;
        }

    }
}
