/*
 * Exports lawn sign records to a tab-separated text file that the user picks. Launch asks for a
 * path and makes sure the needed columns of the sign table, its voter and its address are loaded.
 * It then opens the file and calls WriteGrid, which writes a header and then one line per included
 * view row through WriteRow. The sqllawnsign field must be set before Launch runs, because it is
 * dereferenced without a check. Launch fills sqlvoter and writer, which the writing methods then
 * share.
 */
using ExtDeskNet;

namespace TrlDeskNet {
	//=========================================================================
	public class TrlDesk_Export_LawnSignList {
		public TrlDesk_Export_LawnSignList(TrlCore.TrlCore_Context context) {
			this.context=context;
		}
		//---------------------------------------------------------------------
		public TrlCore.TrlCore_Context context {get;set;}= null;
		public TrlCore.TrlCore_SqlTable_Voter? sqlvoter=null;
		public TrlCore.TrlCore_SqlTable_VoterLawnSign? sqllawnsign=null;
		public System.IO.TextWriter? writer=null;
		//---------------------------------------------------------------------
		public void Launch() {
			System.Windows.Forms.SaveFileDialog fd=new System.Windows.Forms.SaveFileDialog();
			fd.RestoreDirectory=true;
			fd.InitialDirectory="C:\\Work";
			System.Windows.Forms.DialogResult dr=System.Windows.Forms.DialogResult.OK;
			ExtDeskNet.ExtDesk_FileDialogFilter filter=new ExtDeskNet.ExtDesk_FileDialogFilter();
			filter.AddFilterItem("text files (*.txt)","*.txt*",".txt");
			filter.SetFilterIndex();
			filter.AddFilterItem("All files (*.*)","*.*",null);
			fd.SetDialogFilter(filter);
			dr=fd.ShowDialog();
			if(dr!= System.Windows.Forms.DialogResult.OK) return;
			var (fail,path)=fd.GetValidatedPath();
			if(fail!=0) return;
			// sqlvoter comes from the sign table, so WriteRow reads the same voter record that
			// EnsureSelected loads here.
			sqlvoter=sqllawnsign!.sqlvoter;
			sqllawnsign.EnsureDataPresentOpen();
			sqllawnsign.EnsureSelected(sqllawnsign.SignId);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.LastName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.FirstName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.MiddleName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.State);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.City);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street2);
			sqllawnsign.EnsureSelected(sqlvoter!.PhoneHome);
			sqllawnsign.EnsureSelected(sqllawnsign.Status);
			sqllawnsign.EnsureSelected(sqllawnsign.Note);
			sqllawnsign.EnsureDataPresentClose();
			// If the user cancels the data load, Launch stops before any file is created.
			if(sqllawnsign.EnsureDataPresentCancelled) return;
			var fileinfo=new System.IO.FileInfo(path);
			// If the file cannot be created, a message is shown and nothing is written.
			try{ writer=fileinfo.CreateText();}catch(System.Exception){
				System.Windows.Forms.MessageBox.Show("File Error - Retry");
				return;
			}
			WriteGrid();
			writer.Close();
		}
		//---------------------------------------------------------------------
		public void WriteGrid() {
			string outData="";
			outData+="ID\t";
			outData+="Name\t";
			outData+="State\t";
			outData+="City\t";
			outData+="Street\t";
			outData+="Street2\t";
			outData+="HomePhone\t";
			outData+="Status\t";
			// Every header field ends with a tab, as every row field does, so both lines have the
			// same nine columns.
			outData+="Note\t"; 
			writer!.WriteLine(outData);
			for(int i =0;i<sqllawnsign!.ViewRowCount;i++) {
			    // Lets the window process pending messages between rows during a long export.
			    System.Windows.Forms.Application.DoEvents();
				sqllawnsign.GetDataThruView(i);
				// Rows whose Include flag is false are left out of the file.
				if(!sqllawnsign.Include.Data) continue;
				WriteRow();
			}
		}
		//---------------------------------------------------------------------
		private void WriteRow() {
			string outData="";
			outData+=sqllawnsign!.SignId.Data.ToString()+"\t";
			outData+=sqllawnsign.sqlvoter.GetLastFirstMiddle()+"\t";
			outData+=sqllawnsign.sqladdress.State.Text+"\t";
			outData+=sqllawnsign.sqladdress.City.Text+"\t";
			outData+=sqllawnsign.sqladdress.Street.Text+"\t";
			outData+=sqllawnsign.sqladdress.Street2.Text+"\t";
			outData+=sqlvoter!.PhoneHome.Text+"\t";
			// Status codes 1 to 3 become text labels; any other value, such as 0, is written as
			// "??".
			switch(sqllawnsign.Status.Data) {
				case 1: outData+="Requested";break;
				case 2: outData+="Installed";break;
				case 3: outData+="Removed";break;
				default: outData+="??";break;
			}
			outData+="\t";
			outData+=sqllawnsign.Note.Text+"\t";
			writer!.WriteLine(outData);
		}
	}
}
