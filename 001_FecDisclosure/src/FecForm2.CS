using ExtCore;
using System;
using System.Text;
using System.Data;
using TrlCore;
using System.Linq;

namespace FecDisclosure
{
	/// <summary>
	/// FEC FORM 2 REPORT
	/// </summary>
	public class FecForm2 : FecForm
	{
		/// <summary>
		/// Set elements of form embedded in the hierarchy (F2 committePrimary [candidate given by F2], F2S committeeSecondary,...)
		/// </summary>
		public FecForm2S fecForm2S { get; set; }

		/// <summary>
		/// Candidate-Contact-Association-Voter matching the sqltable.CandidateContactId
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter { get; set; }

		/// <summary>
		/// ctor
		/// </summary>
		public FecForm2( TrlCore_Context context, FecReport fecreport ) : base( context, fecreport )
		{
		}

		public override void Generate()
		{
			//FormHeader Generate
			FormHeader = new FecFormHeader( context, this );
			FormHeader.Generate();

			//FormText Generate
			FecFormText = new FecFormText( context, FecReport );
			FecFormText.Generate();

			//SqlVoter Read
			sqlvoter = new TrlCore_SqlTable_Voter( context );
			sqlvoter.JoinOuter_HomeAddress();
			sqlvoter.SelectColumn( sqlvoter.sqladdressHome.Street );
			sqlvoter.SelectColumn( sqlvoter.sqladdressHome.Street2 );
			sqlvoter.SelectColumn( sqlvoter.sqladdressHome.City );
			sqlvoter.SelectColumn( sqlvoter.sqladdressHome.State );
			sqlvoter.SelectColumn( sqlvoter.sqladdressHome.ZipCode );
			sqlvoter.SelectColumn( sqlvoter.LastName );
			sqlvoter.SelectColumn( sqlvoter.FirstName );
			sqlvoter.SelectColumn( sqlvoter.MiddleName );
			sqlvoter.SelectColumn( sqlvoter.Title );
			sqlvoter.SelectColumn( sqlvoter.Suffix );
			sqlvoter.SqlRead( null, context.global.sqlcommitteeMaster.CandidateContactId.Data );
			
			//--SqlForm2.FormType Generate
			if( SqlDisc.AmendedReport.Data == true ) { SqlForm2.FormType.Text = "F2A"; }
			else { SqlForm2.FormType.Text = "F2N"; }
			string formTypeText = SqlForm2.FormType.Text;

			//--SqlForm2.CandidateFecNumber Generate
			SqlForm2.CandidateFecNumber.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
			if ( SqlForm2.CandidateFecNumber.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Error: Filer Candidate Id number is missing", context.global.sqlcommitteeMaster );
			}

			//--SqlForm2.Candidate[P]Name Generate
			SqlForm2.CandidateLastName.Assign_Truncate( sqlvoter.LastName );
			SqlForm2.CandidateFirstName.Assign_Truncate( sqlvoter.FirstName );
			SqlForm2.CandidateMiddleName.Assign_Truncate( sqlvoter.MiddleName );
			SqlForm2.CandidatePrefix.Assign_Truncate( sqlvoter.Title );
			SqlForm2.CandidateSuffix.Assign_Truncate( sqlvoter.Suffix );

			//--SqlForm2.VicePresidentLastName
			SqlForm2.VicePresidentLastName.Text = "";
			SqlForm2.VicePresidentFirstName.Text = "";
			SqlForm2.VicePresidentMiddleName.Text = "";
			SqlForm2.VicePresidentPrefix.Text = "";
			SqlForm2.VicePresidentSuffix.Text = "";

			//--SqlForm2.Address[Changed|Street1|Street2|City|State|ZipCode]
			if ( SqlDisc.AddressChanged.Data == true ) { SqlForm2.AddressChanged.Text = "X"; }
			else { SqlForm2.AddressChanged.Text = ""; }
			
			SqlForm2.CandidateStreet1.Assign_Truncate( sqlvoter.sqladdressHome.Street );
			SqlForm2.CandidateStreet2.Assign_Truncate( sqlvoter.sqladdressHome.Street2 );
			SqlForm2.CandidateCity.Assign_Truncate( sqlvoter.sqladdressHome.City );
			SqlForm2.CandidateState.Assign_Truncate( sqlvoter.sqladdressHome.State );
			SqlForm2.CandidateZipCode.Assign_Truncate( sqlvoter.sqladdressHome.ZipCode.Text.Replace( "-", "" ) );
			
			//--SqlForm2.CandidatePartyCode Generate
			SqlForm2.CandidatePartyCode.Assign_Truncate( context.global.sqlcommitteeMaster.PartyCommitteePartyTypeCode );
			
			//--SqlForm2.CandidateOfficeCode Generate
			switch ( context.global.sqlcommitteeMaster.OfficeSought.Data )
			{
				case (int)TrlCore_Enum_Office.US_Representative: SqlForm2.CandidateOffice.Text = "H"; break;
				case (int)TrlCore_Enum_Office.US_Senator: SqlForm2.CandidateOffice.Text = "S"; break;
				case (int)TrlCore_Enum_Office.US_President: SqlForm2.CandidateOffice.Text = "P"; break;
				default: SqlForm2.CandidateOffice.Text = ""; break;
			}
			
			//--SqlForm2.CandidateJurisdiction[State|District] Generate
			SqlForm2.CandidateJurisdictionState.Assign_Truncate( context.global.sqlcommitteeMaster.JurisdictionState );
			if ( context.global.sqlcommitteeMaster.JurisdictionCD.Text != "" )
			{
				SqlForm2.CandidateJurisdictionDistrict.Data = int.Parse( context.global.sqlcommitteeMaster.JurisdictionCD.Text );
			}
			
			//--SqlForm2.YearOfElection Generate
			SqlForm2.YearOfElection.Data = int.Parse( SqlElection.GetElectionDateStringYear( SqlDisc.ElectionId.Data ) );

			//--SqlForm2.Committee?Generate
			SqlForm2.CommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			SqlForm2.CommitteeName.Assign_Truncate( context.global.sqlcommitteeMaster.CommitteeName );
			if ( SqlForm2.CommitteeName.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Warning: Committee Name is missing", context.global.sqlcommitteeMaster );
			}
			
			SqlForm2.CommitteeStreet1.Assign_Truncate( context.global.sqlcommitteeMaster.Address1 );
			if ( SqlForm2.CommitteeStreet1.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Warning: Committee address is missing", context.global.sqlcommitteeMaster );
			}
			
			SqlForm2.CommitteeStreet2.Assign_Truncate( context.global.sqlcommitteeMaster.Address2 );
			SqlForm2.CommitteeCity.Assign_Truncate( context.global.sqlcommitteeMaster.City );
			if ( SqlForm2.CommitteeCity.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Warning: Committee City is missing", context.global.sqlcommitteeMaster );
			}
			
			SqlForm2.CommitteeState.Assign_Truncate( context.global.sqlcommitteeMaster.State );
			if ( SqlForm2.CommitteeState.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Warning: Committee state is missing", context.global.sqlcommitteeMaster );
			}
			
			SqlForm2.CommitteeZipCode.Assign_Truncate( context.global.sqlcommitteeMaster.ZipCode.Text.Replace( "-", "" ) );
			if ( SqlForm2.CommitteeZipCode.Text.Trim() == "" )
			{
				FecReport.AddWarning( ExtCore_Debug.GetSourceLoc(), formTypeText, "Warning: Committee zip is missing", context.global.sqlcommitteeMaster );
			}
			
			//--SqlForm2.AuthCommittee? Generate
			if ( SqlCommitteeRelated.dtable.Rows.Count != 0 )
			{
				SqlCommitteeRelated.GetData( 0 );
				SqlForm2.AuthCommitteeFecNumber.Text = SqlCommitteeRelated.sqlcommitteeChild.FECNumber.Text;
				SqlForm2.AuthCommitteeName.Text = SqlCommitteeRelated.sqlcommitteeChild.CommitteeName.Text;
				SqlForm2.AuthCommitteeStreet1.Text = SqlCommitteeRelated.sqlcommitteeChild.Address1.Text;
				SqlForm2.AuthCommitteeStreet2.Text = SqlCommitteeRelated.sqlcommitteeChild.Address2.Text;
				SqlForm2.AuthCommitteeCity.Text = SqlCommitteeRelated.sqlcommitteeChild.City.Text;
				SqlForm2.AuthCommitteeState.Text = SqlCommitteeRelated.sqlcommitteeChild.State.Text;
				SqlForm2.AuthCommitteeZipCode.Text = ExtCore_String.Substring( context, SqlCommitteeRelated.sqlcommitteeChild.ZipCode.Text, 0, 5 );
			}
			else if ( context.global.sqlcommitteeMaster.AffiliatedOrgName.Text.Trim() != "" )
			{
				SqlForm2.AuthCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.AffiliatedOrgId.Text;
				SqlForm2.AuthCommitteeName.Text = context.global.sqlcommitteeMaster.AffiliatedOrgName.Text;
				SqlForm2.AuthCommitteeStreet1.Text = context.global.sqlcommitteeMaster.AffiliatedOrgAddress.Text;
				SqlForm2.AuthCommitteeStreet2.Text = context.global.sqlcommitteeMaster.AffiliatedOrgAddress2.Text;
				SqlForm2.AuthCommitteeCity.Text = context.global.sqlcommitteeMaster.AffiliatedOrgCity.Text;
				SqlForm2.AuthCommitteeState.Text = context.global.sqlcommitteeMaster.AffiliatedOrgState.Text;
				SqlForm2.AuthCommitteeZipCode.Text = ExtCore_String.Substring( context, context.global.sqlcommitteeMaster.AffiliatedOrgZip.Text, 0, 5 );
			}
			
			//--SqlForm2.Signature? Generate
			SqlForm2.SignatureLastName.Assign_Truncate( sqlvoter.LastName );
			SqlForm2.SignatureFirstName.Assign_Truncate( sqlvoter.FirstName );
			SqlForm2.SignatureMiddleName.Assign_Truncate( sqlvoter.MiddleName );
			SqlForm2.SignaturePrefix.Assign_Truncate( sqlvoter.Title );
			SqlForm2.SignatureSuffix.Assign_Truncate( sqlvoter.Suffix );

			//SqlForm2 CreateDataRow
			SqlForm2.CreateDataRow();

			//dtableCommittee Generate F2S Report Object
			if ( SqlCommitteeRelated.dtable.Rows.Count > 1 )
			{
				fecForm2S = new FecForm2S( context, FecReport );
				fecForm2S.Generate();
			}
		}

		/// <summary>
		/// OVERRIDE Use the MAP/CheatSheet for entering FEC "FIELDS" in their prescribed order
		/// NULL DATA SHOULD HAVE NO TEXT between the colons. For example, the two letter state
		/// identifier is not provided separately for many addresses, but may be
		/// included as part of the street address field and subsequently
		/// identified by the decomposer. In that case, the FIELD for the
		/// two letter state identifier will be "::" , not ":<STATE>:". MAP/CheatSheet start with 1, SqlForm starts at 0.
		/// INT fields are right justified with zeroes in the front. Date fields are yyyymmdd no embeded spaces or slashes.[..]
		/// </summary>
		public override string GetFecText()
		{
			StringBuilder fecText = new StringBuilder();

			fecText.Append( FormHeader.GetFecText() );

			if ( SqlForm2.dtable.Rows.Count != 1 ) { throw new ExtCore_Exception( null ); }
			SqlForm2.GetData( 0 );

			FecLine fecLine = new FecLine( context );
			fecLine.flgNewFECDelimitor = true;
			fecLine.AppendColumn( 1, SqlForm2.FormType.Text );
			fecLine.AppendColumn( 2, SqlForm2.CandidateFecNumber.Text );
			fecLine.AppendColumn( 3, SqlForm2.CandidateLastName.Text );
			fecLine.AppendColumn( 4, SqlForm2.CandidateFirstName.Text );
			fecLine.AppendColumn( 5, SqlForm2.CandidateMiddleName.Text );
			fecLine.AppendColumn( 6, SqlForm2.CandidatePrefix.Text );
			fecLine.AppendColumn( 7, SqlForm2.CandidateSuffix.Text );
			fecLine.AppendColumn( 8, SqlForm2.VicePresidentLastName.Text );
			fecLine.AppendColumn( 9, SqlForm2.VicePresidentFirstName.Text );
			fecLine.AppendColumn( 10, SqlForm2.VicePresidentMiddleName.Text );
			fecLine.AppendColumn( 11, SqlForm2.VicePresidentPrefix.Text );
			fecLine.AppendColumn( 12, SqlForm2.VicePresidentSuffix.Text );
			fecLine.AppendColumn( 13, SqlForm2.AddressChanged.Text );
			fecLine.AppendColumn( 14, SqlForm2.CandidateStreet1.Text );
			fecLine.AppendColumn( 15, SqlForm2.CandidateStreet2.Text );
			fecLine.AppendColumn( 16, SqlForm2.CandidateCity.Text );
			fecLine.AppendColumn( 17, SqlForm2.CandidateState.Text );
			fecLine.AppendColumn( 18, SqlForm2.CandidateZipCode.Text );
			fecLine.AppendColumn( 19, SqlForm2.CandidatePartyCode.Text );
			fecLine.AppendColumn( 20, SqlForm2.CandidateOffice.Text );
			fecLine.AppendColumn( 21, SqlForm2.CandidateJurisdictionState.Text );
			fecLine.AppendColumn( 22, SqlForm2.CandidateJurisdictionDistrict.Data, true );
			fecLine.AppendColumn( 23, SqlForm2.YearOfElection.Data );
			fecLine.AppendColumn( 24, SqlForm2.CommitteeFecNumber.Text );
			fecLine.AppendColumn( 25, SqlForm2.CommitteeName.Text );
			fecLine.AppendColumn( 26, SqlForm2.CommitteeStreet1.Text );
			fecLine.AppendColumn( 27, SqlForm2.CommitteeStreet2.Text );
			fecLine.AppendColumn( 28, SqlForm2.CommitteeCity.Text );
			fecLine.AppendColumn( 29, SqlForm2.CommitteeState.Text );
			fecLine.AppendColumn( 30, SqlForm2.CommitteeZipCode.Text );
			fecLine.AppendColumn( 31, SqlForm2.AuthCommitteeFecNumber.Text );
			fecLine.AppendColumn( 32, SqlForm2.AuthCommitteeName.Text );
			fecLine.AppendColumn( 33, SqlForm2.AuthCommitteeStreet1.Text );
			fecLine.AppendColumn( 34, SqlForm2.AuthCommitteeStreet2.Text );
			fecLine.AppendColumn( 35, SqlForm2.AuthCommitteeCity.Text );
			fecLine.AppendColumn( 36, SqlForm2.AuthCommitteeState.Text );
			fecLine.AppendColumn( 37, SqlForm2.AuthCommitteeZipCode.Text );
			fecLine.AppendColumn( 38, SqlForm2.SignatureLastName.Text );
			fecLine.AppendColumn( 39, SqlForm2.SignatureFirstName.Text );
			fecLine.AppendColumn( 40, SqlForm2.SignatureMiddleName.Text );
			fecLine.AppendColumn( 41, SqlForm2.SignaturePrefix.Text );
			fecLine.AppendColumn( 42, SqlForm2.SignatureSuffix.Text );
			fecLine.AppendColumn( 43, SqlForm2.DateSigned.Data );
			fecLine.Append();
			fecText.Append( fecLine.ToString() );

			if ( fecForm2S != null ) { fecText.Append( fecForm2S.GetFecText() ); }

			fecText.Append( FecFormText.GetFecText() );

			return fecText.ToString();
		}
	}
}
