using System;

using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Compact_BuildPrecincts : TrlDesk_Panel_Process {
	public TrlCore_SqlTable_Address sqladdress;
	public TrlCore_SqlTable_Precinct sqlprecinct;

//===========================================================================
// TrlDesk_Compact_BuildPrecincts -- .
//===========================================================================
public TrlDesk_Compact_BuildPrecincts (TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner) {} //end of TrlDesk_Compact_BuildPrecincts

//===========================================================================
// ActionProcess -- .
//===========================================================================
public override System.Windows.Forms.DialogResult ActionProcess (object sender = null, EventArgs eventargs = null) {
	int kount;
	string message;
	ExtCore_SqlConn sqlconn = null;

	//------------------------------------------------------------------
	// Initial setup.
	//------------------------------------------------------------------
	sqlprecinct = new TrlCore_SqlTable_Precinct (context);
	sqlprecinct.SelectColumn (sqlprecinct.PrecinctName);
	sqlprecinct.SelectColumn (sqlprecinct.PrecinctCode);
	sqlprecinct.SelectColumn (sqlprecinct.PrecinctId);
	sqlprecinct.SelectColumn (sqlprecinct.PollLocation);
	sqlprecinct.SelectColumn (sqlprecinct.PollWatchEnabled);
	sqlprecinct.SelectColumn (sqlprecinct.ElectionAnalysisEnabled);
	sqlprecinct.SqlLoad (null);

	//------------------------------------------------------------------
	// Load address records.
	//------------------------------------------------------------------
	ProgressBar_Overall.Maximum = 20;
	Label_Overall.Text = "Loading address table...";
	ProgressBar_Overall.PerformStep ();
	sqladdress = new TrlCore_SqlTable_Address (context);
	sqladdress.SelectColumn (sqladdress.AddressId);
	sqladdress.SelectColumn (sqladdress.PrecinctName);
	sqladdress.SelectColumn (sqladdress.PrecinctCode);
	sqladdress.SelectColumn (sqladdress.PrecinctId);
	sqladdress.SqlLoad (null);

	//------------------------------------------------------------------
	// Set up work to be done.
	//------------------------------------------------------------------
	ProgressBar_Overall.Maximum = sqladdress.dtable.Rows.Count;
	ProgressBar_Overall.Value = 0;
	Label_Overall.Text = "Building precinct table...";
	sqlprecinct.BeginAuditTran (500, ref sqlconn, sqlprecinct.TableId, 0, "Build precinct table");
	for (kount = 0; kount < sqladdress.dtable.Rows.Count; ++kount) {
		sqladdress.GetData (kount);
		ExtCore_Application.DoEvents (context);
		if (CancelFlag == true) {
			break;
			}
		ProgressBar_Overall.PerformStep ();

		//-----------------------------------------------------------
		// Check to see if precinct id already stored -- if not, add..
		//-----------------------------------------------------------
		if (sqladdress.PrecinctId.NullValue == false) {
			if (sqladdress.PrecinctId.Data == 1) { 				//new voter registrations
			} else {		
				sqlprecinct.FindRow (sqladdress.PrecinctId.Data);
				if (sqlprecinct.drow != null) {						//already in system
					if (sqlprecinct.PrecinctName.Text.StartsWith ("Newark City") == false) {
						if (string.Compare (sqlprecinct.PrecinctName.Text, sqladdress.PrecinctName.Text, true) == 0 &&
								string.Compare (sqlprecinct.PrecinctCode.Text, sqladdress.PrecinctCode.Text, true) == 0)
							continue;
							}
						}
					}
				}
		if (sqladdress.PrecinctName.Text == "" && sqladdress.PrecinctCode.Text == "")
			continue;
			
		//-----------------------------------------------------------
		// Not found, check for match.
		//-----------------------------------------------------------
		sqlprecinct.FindRow (sqlprecinct.PrecinctName, sqladdress.PrecinctName.Text, 
			sqlprecinct.PrecinctCode, sqladdress.PrecinctCode.Text);
		if (sqlprecinct.drow == null) {
			sqlprecinct.PrecinctName.Text = sqladdress.PrecinctName.Text;
			sqlprecinct.PrecinctCode.Text = sqladdress.PrecinctCode.Text;
			sqlprecinct.ElectionAnalysisEnabled.Data = true;
			sqlprecinct.SqlInsert (sqlconn);
			sqlprecinct.CreateDataRow ();
			}
		sqladdress.PrecinctId.Data = sqlprecinct.PrecinctId.Data;
		sqladdress.SqlUpdate (sqlconn, sqladdress.AddressId.Data);
		sqlprecinct.CheckpointIfLimitReached (ref sqlconn);
		} //end of main for loop
	sqlprecinct.AltWhere (sqlprecinct.GetDerivation_UseCount (), "=", 0);
	sqlprecinct.SqlDelete (sqlconn);
	sqlprecinct.CommitAuditTran (ref sqlconn);

	//------------------------------------------------------------------
	// Done.
	//------------------------------------------------------------------
	if (CancelFlag == true)
		return DialogResult.Cancel;
	message = "Precinct table build operation complete.";
	ExtCore_Util.DisplayResult (context, this, message);
	return DialogResult.OK;
} //end of ActionProcess

//===========================================================================
// PrepareControls -- .
//===========================================================================
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
	this.Text = "Build precinct table using address records.";
	layout.OpenSection ();
	layout.OpenColumn ();
	ExtDesk_RichTextBox richtextbox = layout.CreateRichTextBox (380, 80, true);
	richtextbox.SetFontBold ();
	richtextbox.Text = "The precinct table will be updated based upon information from the address records.  In addition, ";
	richtextbox.Text += "the address records will be updated to point at the appropriate precinct record.  ";
	richtextbox.Text += "Do you wish to proceed?";
	layout.CloseColumn ();
	layout.CloseSection ();
	this.IncludeProgressBar = true;
	this.IncludePhaseProgressBar = false;
	this.ProgressBarWidth = 360;
	this.OverallLabelHeight += 30;
	} //end of PrepareControls

} //end of class TrlDesk_Compact_BuildPrecincts
} //end of namespace TrlDeskNet
