namespace TrlDeskNet
{
	using TrlCore;

	/// <summary>
	/// The tables and the error text of one import-file run of TrlDesk_Compact_Import_NewVoters
	/// (ActionProcess_TBImportFile): the import job read, the run record, the job's lines and the
	/// error text built for the current line.
	/// </summary>
	public class io
	{
		public TrlCore_SqlTable_ImportJob sqlimportfile;
		public TrlCore_SqlTable_ImportRun sqlimportrun;
		public TrlCore_SqlTable_ImportLine sqlimportline;
		public string StrLineError;
	}
}
