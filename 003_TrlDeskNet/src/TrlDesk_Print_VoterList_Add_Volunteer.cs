/*
 * Prints voters in a table titled with the voter title plus "with Volunteer List", under report id
 * 53312, either to a preview card or to a printer the user picks. EnsureDataPresent loads the
 * needed voter columns before Launch builds the print document and registers BeginPrint, PrintPage
 * and EndPrint on it. BeginPrint zeroes PageNum and PrintRow. Each PrintPage call draws the title,
 * a shaded heading and as many included view rows as fit. PrintRow keeps the position for the next
 * page call, and PrintPage_Row draws one voter per line.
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
    public class TrlDesk_Print_VoterList_Add_Volunteer : TrlDesk_Print
    {
    /// <summary>
    /// Must be set before Launch; every column read by the row drawing comes from this table.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_Print_VoterList_Add_Volunteer( TrlCore_Context context ) : base(context)
    {
    }

    /// <summary>
    /// Zeroing both counters at job start keeps a new job from resuming at an old row or page
    /// number.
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
    /// Each column PrintPage_Row reads is requested here between the Open and Close calls on the
    /// table.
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
        // A cancelled data load ends Launch before any dialog or document exists.
        if (sqlvoter.EnsureDataPresentCancelled) return;

        PrintFont = ExtDesk_Font.Arial_8pt_Regular;
        TitleFont = ExtDesk_Font.Arial_12pt_Bold;
        Title2Font = ExtDesk_Font.Arial_8pt_Bold;

        ctlPrint = new PrintDialog();
        ctlPrint.UseEXDialog = true;

        PageSettings pagesettings;
        PrinterSettings printersettings = new PrinterSettings();
        // The same PrinterSettings instance is later given to pd, so choices made in the dialog
        // reach the printed job.
        ctlPrint.PrinterSettings = printersettings;

        // Show the standard print dialog and allow the user to make adjustments without having to modify the printersettings property
        DialogResult result = DialogResult.OK;

		ExtDesk_PrintDocument pd = new ExtDesk_PrintDocument( this.context );
		pd.PrinterSettings = printersettings;

		// The id and preference version must be set before ProcessPreferences runs.
		pd.ReportId = 53312;
       	pd.ReportPreferenceVersion = 1;
		pd.ProcessPreferences();

        pagesettings = pd.DefaultPageSettings;
        // The page metrics come from pd after preferences have been applied, not from the dialog.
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
            // In preview mode the card receives the document and this object, and the print dialog
            // is not shown.
            ExtDesk_Card_PrintPreview dlogpp =
                new ExtDesk_Card_PrintPreview( this.context, this.formParent, this.ReportTitle );
            dlogpp.ctlPrintPreview.Document = pd;
            dlogpp.PrintObj = this;
            this.formParent.CallDialogDepending( dlogpp );
        }
        else
        {
            // Direct printing happens only on an OK result from the dialog.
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
        DrawString(this.context.global.VoterTitle + " with Volunteer List", false);

        Font = PrintFont;
        String s1 = "Date/Time: " + DateTime.Now.ToString("g") + "   Page: " + PageNum.ToString();
        int j1 = MeasureStringWidth(s1);
        // The right-aligned stamp is shifted 80 units right; with BodyWidth 700 and a 120-wide
        // string, x = 10 + 700 - 120 + 80 = 670.
        x = this.MarginLeft + this.BodyWidth - j1;
        x += 80;
        DrawString( s1 );

        // Only page 1 gets an extra 15 units below the title.
        if (PageNum == 1) y += 15;
        y += 20;

        xCol = this.MarginLeft;
        x = xCol;

           // Print heading
        xCol = this.MarginLeft;
        x = xCol;
        DrawHorizontalLine( Pens.Gray );

        y++;
        // The linen band is 24 units tall; the following 6 units of y put the labels inside it.
        FillRectangle(Brushes.Linen, -1, 24);
        y += 4;
        y += 2;

        DrawString("ID", 40);
        DrawString("Name", 130);   
        DrawString("Street", 160);
        DrawString("City", 90);
        DrawString("St", 25);
        DrawString("Zip Code", 70);
        DrawString("Home Phone", 90);
        DrawString("Age", 40);
        DrawString("Party", 40);
        DrawString("E-Mail", 160);

        y += 18;

        xCol = this.MarginLeft;
        x = xCol;
        DrawHorizontalLine(Pens.Gray);

        y += 4;


        // Print the rows
        y += 5;
        // PrintRow is a field, so the loop picks up from where the previous page stopped.
        while ( this.PrintRow < this.sqlvoter.ViewRowCount ) 
        {
            ExtCore_Application.DoEvents( this.context );  // A TERRIBLE HACK!

            this.sqlvoter.GetDataThruView( this.PrintRow );

            // Excluded rows advance the cursor without drawing or using space.
            if( ! this.sqlvoter.RowIncluded )
            {
                this.PrintRow++;
                continue;
            }

            // With 60 as the minimum room for a row, a bottom edge at 1050 and y at 1000 leave 50,
            // so the page ends and the same row heads the next page.
            int RowHeight4 = 60;
            int spaceavailable = (this.MarginTop + this.BodyHeight) - y;
            if (RowHeight4 > spaceavailable) 
            {
                break;
            }

            PrintPage_Row();
            this.PrintRow++;
        }

        // HasMorePages turns false once PrintRow reaches the table's row count; until then the
        // document asks for another page.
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

        // "######" prints digits without leading zeros and prints nothing for 0.
        DrawString( this.sqlvoter.ContactId.Data.ToString("######"), 40);

        String NameFull = sqlvoter.LastName.Text + ", " + sqlvoter.FirstName.Text;
        // Adds a space and the middle name only if it is non-empty.
        if (sqlvoter.MiddleName.Text != "") NameFull += " " + sqlvoter.MiddleName.Text;
        DrawString( NameFull, 130 );

        String Street = this.sqlvoter.sqladdressHome.Street.Text;

        // Street2 is joined after a comma, for example "5 Oak Rd, Unit 2".
        if( this.sqlvoter.sqladdressHome.Street2.Text != "" ) Street += ", " + this.sqlvoter.sqladdressHome.Street2.Text;

        DrawString( Street, 160);   
        DrawString( this.sqlvoter.sqladdressHome.City.Text, 90);
        DrawString( this.sqlvoter.sqladdressHome.State.Text, 25);   
        DrawString( this.sqlvoter.sqladdressHome.ZipCode.Text, 70);
        DrawString( this.sqlvoter.PhoneHome.Text, 90);
        // Negating (birth date - now) gives the elapsed time; 7,300 days / 365 = 20.
        TimeSpan s0 = this.sqlvoter.BirthDate.Data.Subtract(DateTime.Now);
        s0 = s0.Negate();
        int i0 = s0.Days / 365;
        DrawString( i0.ToString(), 40);
        DrawString( this.sqlvoter.Party.Text, 40);
        // PrintFont drops to 6pt around the e-mail column and is restored to 8pt for the next
        // page's header.
        PrintFont = ExtDesk_Font.Arial_6pt_Regular;
        DrawString( this.sqlvoter.EmailAddress.Text, 165);
        PrintFont = ExtDesk_Font.Arial_8pt_Regular;

        y += 15;

        xCol = this.MarginLeft;
        x = xCol;
        // Here 4 units come before the rule and 4 after it, so one row uses 15 + 4 + 4 = 23 units.
        y += 4;
        this.RowHeight = 15;
        DrawHorizontalLine(Pens.Gray);

        y += 4;
        this.RowHeight = 15;

        }

    }
}
