/*
 * Shows the quotations of one contact in a read-only, multi-select grid. Its New action opens a
 * quotation card preset from the contact's organisation. Prepare must be called once, after
 * sqlvoter is assigned: PrepareTable builds the quotation table with its selected columns and data
 * table, the grid columns are then bound to it, and New is disabled when the contact id is 0.
 * ActionNew reads sqlvoter.sqlorg to choose a product version and, for some organisation types, to
 * copy the office type and state into the card before it is shown modally.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet {
public class TrlDesk_DataGridUnit_Quotation : TrlDesk_DataGridUnit{
  public TrlCore_SqlTable_Quotation sqlquotation;
  public TrlCore_SqlTable_Voter sqlvoter;
  public TrlDesk_DataGridUnit_Quotation(TrlCore_Context context)
      : base(context){
    ShowToolStrip = true;
    ShowNewButton = true;
    ShowIncludeColumn = true;
    AllowExport = context.global.AllowExport;
    MultiSelect = true;
    PrepareBase();
    }
  public override void ActionNew(){
    // The card gets record id 0, the current contact and this grid's quotation table as its
    // caller.
    TrlDesk_Int_Card_Quotation outPanel_this = new TrlDesk_Int_Card_Quotation(context, panelformOwner){RecordID = 0, sqlvoter = sqlvoter, sqlquotationcaller = sqlquotation};
    outPanel_this.Prepare();

    // The product version preset is chosen by organisation type: for example, type 47779 or 47780
    // selects 48276, and any unlisted type selects 48275.
    switch (sqlvoter.sqlorg.OrgTypeId.Data){
    case 47777:
    case 47781:
    case 47838:
      outPanel_this.ctlProductVersion.SetIndex_Id(48275); 
             
        // The office type is copied only when it is not null, and the state only when it is not
        // empty.
        if (!sqlvoter.sqlorg.OfficeTypeId.NullValue)
          outPanel_this.ctlOfficeType.SetIndex_Id(sqlvoter.sqlorg.OfficeTypeId.Data);

        if (sqlvoter.sqlorg.CandidateState.Text != "")
          outPanel_this.ctlOfficeState.Text = sqlvoter.sqlorg.CandidateState.Text;


      switch (sqlvoter.sqlorg.OfficeTypeId.Data){
      case 10518:
      case 10519:
      case 10520:
      case 10521:
      case 10522:
      case 10523:
      case 10524:
      case 10525:
      case 10526:
      case 10527:
      case 10528:
      case 10529:
      case 10530:
      case 10531:
      case 10532:
      case 10533:
      case 10536:
      case 42327:
      case 43311:
      case 44114:
      case 45118:
      case 45612:
      case 45613:
      case 45645:
      case 45646:
      case 45647:
      case 45648:
      case 45649:
      case 45650:
      case 45651:
      case 45652:
      case 45653:
      case 45654:
      case 45655:
      case 45656:
      case 45657:
      case 45658:
      case 45659:
      case 45660:
      case 45661:
      case 45662:
      case 45663:
      case 45664:
      case 45665:
      case 45666:
      break;
      default:
      break;
      }
      break;

      case 47776:
      case 47782:
      case 47839:
      outPanel_this.ctlProductVersion.SetIndex_Id(48277);
      break;

      case 47779: 
      outPanel_this.ctlProductVersion.SetIndex_Id(48276);
      break;
            case 47780: 
            outPanel_this.ctlProductVersion.SetIndex_Id(48276);
            break;
            default:
            outPanel_this.ctlProductVersion.SetIndex_Id(48275);
            break;
            }
    // The card is modal, so FreeResources runs only after it closes.
    outPanel_this.LaunchAsModalDialog();
    outPanel_this.FreeResources();
    }

  public void Prepare(){
    PrepareTable();
    // The quotation table must exist before binding, which is why PrepareTable runs first.
    SetDataSource(sqlquotation);
    CaptionText = "Quotations";
    DeleteAllColumns();

    CreateIncludeColumn();
    CreateLinkColumn(sqlquotation.QuotationId, "Quotation Id", 50);
    CreateTextBoxColumn_Date(sqlquotation.QuotationDate, "Quotation Date");
    this.CreateTextBoxColumn_TranslateInteger(sqlquotation.Status, "Status", 80, sqlquotation.TranslateStatus);
    CreateTextBoxColumn_Format0(sqlquotation.Population, "Population", 70);
    CreateTextBoxColumn_Format0(sqlquotation.Revenue, "Revenue", 70);
    CreateTextBoxColumn_Format0(sqlquotation.NumberContactRecords, "Number Contact Records", 70);
    CreateTextBoxColumn_Format2(sqlquotation.AnnualPrice, "Annual Price", 70);
    CreateTextBoxColumn_Format2(sqlquotation.QuarterlyPrice, "Quarterly Price", 70);
    CreateTextBoxColumn_Format2(sqlquotation.MonthlyPrice, "Monthly Price", 70);

    ReadOnly = true;
    PrepareHandlers();
    // ActionNew reads this contact's organisation, so New is disabled when no contact (id 0) is
    // loaded.
    if (sqlvoter.ContactId.Data == 0)
      toolstripbuttonNew.Enabled = false;

    }
  public void PrepareTable(){
    // A second call would replace the table the grid is already bound to, so it throws instead.
    if (sqlquotation != null)
      throw new ExtCore_Exception("redundant Prepare Table request");
    sqlquotation = new TrlCore_SqlTable_Quotation(context);
    sqlquotation.SelectColumn(sqlquotation.Include);
    sqlquotation.SelectColumn(sqlquotation.QuotationId);
    sqlquotation.SelectColumn(sqlquotation.QuotationDate);
    sqlquotation.SelectColumn(sqlquotation.Status);
    sqlquotation.SelectColumn(sqlquotation.AnnualPrice);
    sqlquotation.SelectColumn(sqlquotation.MonthlyPrice);
    sqlquotation.SelectColumn(sqlquotation.NumberContactRecords);
    sqlquotation.SelectColumn(sqlquotation.Population);
    sqlquotation.SelectColumn(sqlquotation.QuarterlyPrice);
    sqlquotation.SelectColumn(sqlquotation.Revenue);
    // The data table is created only after all the columns are selected, so it holds exactly these
    // columns.
    sqlquotation.CreateDataTable();
    sqlquotation.SetOwner(panelformOwner);
    }
  }//class TrlDesk_DataGridUnit_Quotation
}//name space 
