/*
 * Draws a form image as the panel background and places red text labels at fixed pixel positions
 * over the form's fields. Prepare must be called first: it sizes the panel and creates every
 * label, and SetAmount and the SetLabels overloads then write into those labels. The contribution
 * overload fills the date, amount, election, category and memo, and looks up the election row in
 * the shared global election table. The payee overload fills the address and the voter overload
 * fills the name. Several overloads write the same labels, such as the name and street, so
 * whichever call runs last decides what is shown.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FecDisclosure;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  /// <summary>
  /// This panel applied to FEC 24M F3X Schedule B Item (Donor).
  /// It was thrown together as a prototype for an actual filled out 24M.
  /// </summary>
  public class TrlDesk_Panel_FecScheduleBItem : TrlDesk_Panel
  {
   
    // constructors

    public TrlDesk_Panel_FecScheduleBItem (TrlCore_Context context) : base(context)
    {
    }

    // controls

    public ExtDesk_Label ctlFullName;
    public ExtDesk_Label ctlStreet;
    public ExtDesk_Label ctlCity;
    public ExtDesk_Label ctlState;
    public ExtDesk_Label ctlZipCode;
    public ExtDesk_Label ctlMonth;
    public ExtDesk_Label ctlDay;
    public ExtDesk_Label ctlYear;
    public ExtDesk_Label ctlFecId;
    public ExtDesk_Label ctlElectionYear;
    public ExtDesk_Label ctlOfficeHouse;
    public ExtDesk_Label ctlOfficeSenate;
    public ExtDesk_Label ctlOfficePresident;
    public ExtDesk_Label ctlOfficeState;
    public ExtDesk_Label ctlOfficeDistrict;
    public ExtDesk_Label ctlPrimaryElection;
    public ExtDesk_Label ctlGeneralElection;
    public ExtDesk_Label ctlOtherElection;
    public ExtDesk_Label ctlOtherSpecify;
    public ExtDesk_Label ctlAmount;
    public ExtDesk_Label ctlAmountCTD;
    public ExtDesk_Label ctlMemoFlag;
    public ExtDesk_Label ctlMemoText;
    public ExtDesk_Label ctlDateNote;
    public ExtDesk_Label ctlPurpose;
    public ExtDesk_Label ctlCandidateName;
    public ExtDesk_Label ctlCategory;

    public DataRow datarow;       // either contribution, payee for pointers to the original data
    public DataRow datarowElection;    // for the election
    public TrlCore_SqlTable_Election sqlelection; // for the election, its not in the original data;

    // methods

    public ExtDesk_Label CreateLabel(Point point, Size size)
    {
      // Builds one red label at an absolute pixel position and adds it to this panel's Controls,
      // so it sits on top of the image painted in OnPaint; Prepare calls it for every field.
      ExtDesk_Label ctl = new ExtDesk_Label(context);

      ctl.Location = point;
      ctl.Size = size;
      ctl.ForeColor = Color.Red;

      Controls.Add(ctl);

      return ctl;
    }

    /// <summary>
    /// Runs on every repaint: the form image is loaded and drawn at its natural size from the
    /// top-left corner, then a 20 by 20 square at (0, 20) is filled with the panel's background
    /// color, covering that part of the image.
    /// </summary>
    protected override void OnPaint(PaintEventArgs args)
    {
      base.OnPaint(args);

      // paint picture

      Bitmap bitmap = new Bitmap(TrlDesk_Resource.GetImage(context, "FecScheduleBItem.png"));
      args.Graphics.DrawImage(bitmap, new Point(0, 0));

      SolidBrush brush = new SolidBrush(BackColor);
      args.Graphics.FillRectangle(brush, new Rectangle(0, 20, 20, 20));
      brush.Dispose();

    }

    /// <summary>
    /// Must run before SetLabels or SetAmount, because those write to the labels created here. The
    /// 727 by 243 size and all coordinates below are pixel offsets into the image drawn in OnPaint,
    /// so a moved label must still match the image. Each call creates a new set of labels and adds
    /// them to Controls, and the fields then point to the newest set.
    /// </summary>
    public void Prepare()
    {
      // dimentions

      Width = 727;
      Height= 243;

      // prepare

      BackColor = Color.White;

      // create labels

      int height = 14;

      ctlFullName = CreateLabel(new Point( 30,  26), new Size(440, height));
      ctlStreet   = CreateLabel(new Point( 30,  68), new Size(440, height));
      ctlCity     = CreateLabel(new Point( 30, 100), new Size(200, height));
      ctlState    = CreateLabel(new Point(280, 100), new Size( 40, height));
      ctlZipCode  = CreateLabel(new Point(350, 100), new Size(100, height));

      ctlPurpose        = CreateLabel(new Point( 30, 131), new Size(200, height));
      ctlCandidateName  = CreateLabel(new Point( 30, 163), new Size(200, height));
      ctlCategory       = CreateLabel(new Point(420, 130), new Size( 45, height));
      ctlFecId          = CreateLabel(new Point(525, 116), new Size(140, height));
      
      ctlElectionYear     = CreateLabel(new Point( 60, 195), new Size( 40, height));
      
      ctlOfficeHouse      = CreateLabel(new Point(116, 182), new Size( 15, height));
      ctlOfficeSenate     = CreateLabel(new Point(116, 197), new Size( 15, height));
      ctlOfficePresident  = CreateLabel(new Point(116, 212), new Size( 15, height));
      ctlOfficeState      = CreateLabel(new Point( 60, 227), new Size( 20, height));
      ctlOfficeDistrict   = CreateLabel(new Point(160, 227), new Size( 20, height));

      ctlPrimaryElection = CreateLabel(new Point(250, 197), new Size( 15, height));
      ctlGeneralElection = CreateLabel(new Point(337, 197), new Size( 15, height));
      ctlOtherElection   = CreateLabel(new Point(250, 213), new Size( 15, height));
      ctlOtherSpecify    = CreateLabel(new Point(280, 227), new Size(200, height));

      ctlMonth            = CreateLabel(new Point(504,  50), new Size( 30, height));
      ctlDay              = CreateLabel(new Point(562,  50), new Size( 30, height));
      ctlYear             = CreateLabel(new Point(624,  50), new Size( 60, height));
      ctlDateNote         = CreateLabel(new Point(490,  68), new Size(230, height));


      ctlAmount           = CreateLabel(new Point(510, 178), new Size(190, height));
      ctlMemoFlag        = CreateLabel(new Point(501, 218), new Size( 12, height));
      // All labels are 14 pixels high except the memo text, which is 50 pixels high and
      // middle-left aligned so several lines of memo fit in the box.
      ctlMemoText        = CreateLabel(new Point(585, 200), new Size(130, 50)); ctlMemoText.TextAlign = ContentAlignment.MiddleLeft;

      // Right alignment keeps amounts of different lengths lined up on the right edge of the
      // 190-pixel box.
      ctlAmount.TextAlign = ContentAlignment.TopRight;

      ctlMonth.TextAlign = ContentAlignment.TopCenter;
      ctlDay.TextAlign = ContentAlignment.TopCenter;
      ctlYear.TextAlign = ContentAlignment.TopCenter;


    }

    /// <summary>
    /// Overwrites only the amount label, for example to show a figure other than the one SetLabels
    /// wrote, formatted with two decimals.
    /// </summary>
    public void SetAmount(decimal decAmount)
    {
      ctlAmount.Text = ExtCore_Decimal.GetFormatted(context,decAmount, 2);
    }

    /// <summary>
    /// Fills every contribution-driven label and stores the matched election in sqlelection and
    /// datarowElection for later use.
    /// </summary>
    public void SetLabels(TrlCore_SqlTable_Contribution sqlcontribution)
    {
      
      // date

      ctlMonth.Text = sqlcontribution.ContributionDate.Data.Month.ToString("00");
      // With the month above, the day is zero-padded to two digits and the year to four, so 5
      // March 2022 shows as 03, 05, 2022.
      ctlDay.Text   = sqlcontribution.ContributionDate.Data.Day.ToString("00");
      ctlYear.Text  = sqlcontribution.ContributionDate.Data.Year.ToString("0000");

      // amount

      ctlAmount.Text = ExtCore_Decimal.GetFormatted(context,sqlcontribution.Amount.Data, 2);

      // election

      sqlelection = context.@global.sqlelection;

      // FindRow positions the shared global election table on the contribution's election. When
      // there is no match, drow stays null and the exception stops the fill, leaving the date and
      // amount already written in place.
      sqlelection.FindRow(sqlcontribution.ElectionId.Data);
      if (sqlelection.drow == null) throw new ExtCore_Exception (string.Format("Election id {0} not found in election table",sqlcontribution.ElectionId.Data));

      datarowElection = sqlelection.drow;

      string strCode = sqlelection.ElectionFECCode.Text;  // e.g., P2022, G2022, S2021
      // Only a five-character code is parsed: the first letter picks the election box and the last
      // four characters are the year. For example, G2022 ticks General with year 2022, while S2021
      // falls to default, ticks Other and shows the election name. A code of any other length
      // leaves the year and election boxes unchanged.
      if (strCode.Length == 5)
      {
        ctlElectionYear.Text     = strCode.Substring(1,4);
      
        switch (strCode[0])
        {
          case 'P':
            ctlPrimaryElection.Text = "X"; ctlGeneralElection.Text = ""; ctlOtherElection.Text = ""; ctlOtherSpecify.Text = "";
            break;

          case 'G':
            ctlPrimaryElection.Text = ""; ctlGeneralElection.Text = "X"; ctlOtherElection.Text = ""; ctlOtherSpecify.Text = "";
            break;

          default:
            ctlPrimaryElection.Text = ""; ctlGeneralElection.Text = ""; ctlOtherElection.Text = "X"; ctlOtherSpecify.Text = sqlelection.ElectionName.Text;
            break;
        }
      }

      // purpose

      ctlPurpose.Text = "Contribution";

      // category

      if (sqlcontribution.EarmarkGoingOutFlag.Data)
      {

        // For an outgoing earmark the recipient shown is the candidate's committee, read from
        // sqlcontribution.sqlcandidate, so that candidate must be loaded before this call.
        ctlFullName.Text = sqlcontribution.sqlcandidate.CommitteeName.Text;
        ctlStreet.Text = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
        ctlCity.Text = "xxxxxxxxxx";
        ctlState.Text = "xx";
        ctlZipCode.Text = "xxxxx";

        ctlCandidateName.Text = sqlcontribution.sqlcandidate.LastFirstMiddleName.Text;
        ctlFecId.Text = "xxxxxxxxx";

        // Office type H fills the state and district, S fills only the state, and P ticks only the
        // president box; C and any other code tick nothing.
        switch (sqlcontribution.sqlcandidate.CandidateOfficeTypeCode.Text)
        {
          case "H": ctlOfficeHouse.Text = "X";     ctlOfficeState.Text = sqlcontribution.sqlcandidate.CandidateOfficeState.Text; ctlOfficeDistrict.Text = sqlcontribution.sqlcandidate.CandidateOfficeDistrict.Text;  break;
          case "S": ctlOfficeSenate.Text = "X";    ctlOfficeState.Text = sqlcontribution.sqlcandidate.CandidateOfficeState.Text; break;
          case "P": ctlOfficePresident.Text = "X"; break;
          case "C": break; // non declared, noop
        }

        // finally, the memo and passthrough text

        if (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data) ctlMemoFlag.Text = "X"; else ctlMemoFlag.Text = "";
        // The memo box is ticked only when the pass-through flag is set, while the memo text is
        // always generated from the contribution by FecScheduleB_Base.
        ctlMemoText.Text = FecScheduleB_Base.GenerateOutgoingEarmarkMemoText(sqlcontribution);
      }
      else if (sqlcontribution.FECMemoFlag.Data)
      {
        // A memo contribution that is not an outgoing earmark ticks the memo box and shows the
        // contribution's own memo text.
        ctlMemoFlag.Text = "X";
        ctlMemoText.Text = sqlcontribution.MemoText.Text;
      }
      else
      {
        // A contribution that is neither an earmark nor a memo puts Y in the memo box and clears
        // the memo text.
        ctlMemoFlag.Text = "Y";
        ctlMemoText.Text = "";
      }

    }

    /// <summary>
    /// A PayeeId of 0 marks an ad-hoc payee, which is handled apart from payees that have a stored
    /// address.
    /// </summary>
    public void SetLabels(TrlCore_SqlTable_Payee sqlpayee)
    {
      // ad-hoc contribution checkbook

      if (sqlpayee.PayeeId.Data == 0) // ad-hoc
      {
        ctlStreet.Text = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
        ctlCity.Text = "xxxxxxxxxx";
        ctlState.Text = "xx";
        ctlZipCode.Text = "xxxxx";
      }
      else
      {
        string strStreet = sqlpayee.Street.Text;

        // Extra street lines are appended only when they are non-empty, separated by a comma, so
        // "12 Main St" and "Apt 4" become "12 Main St, Apt 4".
        if (sqlpayee.Street2.Text != "") strStreet += ", " + sqlpayee.Street2.Text;
        if (sqlpayee.Street3.Text != "") strStreet += ", " + sqlpayee.Street3.Text;

        ctlStreet.Text = strStreet;
        ctlCity.Text = sqlpayee.City.Text;
        ctlState.Text = sqlpayee.State.Text;
        ctlZipCode.Text = sqlpayee.ZipCode.Text;
      }

    }

    public void SetLabels(TrlCore_SqlTable_Voter sqlvoter)
    {
      // Writes the name in last-first-middle order, replacing any name an earlier SetLabels call
      // put in this label.
      ctlFullName.Text = sqlvoter.GetLastFirstMiddle();
    }



  }


}
