/*
 * Configures a contribution import job and validates its column mapping before a run. The
 * constructor records the job id and creates the contribution, voter, address and voter-address
 * tables. The import record and the job, column, run, line and queue tables are left for the
 * caller to assign. CheckMappingConflicts reads NameMapped and the MappedForImport flags on
 * importrecord and throws on the first problem found, so both must be set before it is called.
 */
using System;
using System.Collections.Generic;

namespace TrlCore
{
    using ExtCore;

    public class TrlCore_ContributionImport : TrlCore_ImportBase
    {
        /// <summary>
        /// These are public delegate fields, not event members, so any code holding the object can
        /// invoke or replace them as well as add handlers.
        /// </summary>
        public EventHandler<ImportRunEventArgs> RunStarted;
        public EventHandler<ImportRunEventArgs> RunCancelled;
        public EventHandler<ImportRunEventArgs> RunCompleted;
        public EventHandler<ImportRunEventArgs> RunRestarted;
        public EventHandler<ImportLineEventArgs> LineProcessed;

        /// <summary>
        /// Both descriptor lists read through importrecord, so accessing either before importrecord
        /// is assigned throws a NullReferenceException.
        /// </summary>
        public List<ExtCore_DescObj> EligibleColumnDescriptors { get { return importrecord.EligibleColumnDescriptors; } }

        public List<ExtCore_DescObj> MappedColumnDescriptors { get { return importrecord.MappedColumnDescriptors; } }

        public TrlCore_ImportRecord importrecord { get; set; }

        public TrlCore_SqlTable_ImportColumn sqlimportcolumn { get; set; }

        public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }

        public TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }

        public TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }

        public TrlCore_SqlTable_ImportLine sqlimportline { get; set; }

        public TrlCore_SqlTable_JobQueue sqljobqueue { get; set; }

        public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
        public TrlCore_SqlTable_Voter sqlvoter { get; set; }
        public TrlCore_SqlTable_Address sqladdress { get; set; }
        public TrlCore_SqlTable_VoterAddress sqlvoteraddress { get; set; }

        /// <summary>
        /// Must be true before CheckMappingConflicts runs, because that check fails first when it
        /// is false.
        /// </summary>
        public bool NameMapped { get; set; }

        public int ImportJobId { get; set; }

        public int ContributionCreateCount { get; set; }

        public TrlCore_ContributionImport(TrlCore_Context context, int intImportJobId) : base(context)
        {
            this.ImportJobId = intImportJobId;

            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            sqladdress = new TrlCore_SqlTable_Address(context, true);
            sqlvoter = new TrlCore_SqlTable_Voter(context, true);
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
        }
        /// <summary>
        /// Checks run in a fixed order and only the first failure is thrown: missing name, then
        /// each combined name column against the parts it overlaps, then Amount, then
        /// ContributionDate. For example, if FullName and LastName are mapped and NameLastandSuffix
        /// is also mapped, the NameLastAndSuffix conflict is reported rather than the FullName one.
        /// </summary>
        public void CheckMappingConflicts()
        {
            if (NameMapped == false)
            {
                throw new Exception("Mapping error -- no column(s) have been mapped that provide the contributor's name.");
            }

            // A combined name column excludes the separate columns it overlaps; here those are
            // FirstName and MiddleName.
            if (importrecord.NameFirstandMiddle.MappedForImport == true) 
            {
                if (importrecord.FirstName.MappedForImport == true || importrecord.MiddleName.MappedForImport == true)
                {
                    throw new Exception("Mapping conflict -- see \"NameFirstAndMiddle\" column.");
                }
            }
            if (importrecord.NameLastandSuffix.MappedForImport == true)
            {
                if (importrecord.LastName.MappedForImport == true || importrecord.Suffix.MappedForImport == true)
                {
                    throw new Exception("Mapping conflict -- see \"NameLastAndSuffix\" column.");
                }
            }
            // This variant also excludes NickName, since the combined column covers it as well.
            if (importrecord.NameFirstandMiddleandNick.MappedForImport == true)
            {
                if (importrecord.FirstName.MappedForImport == true || importrecord.MiddleName.MappedForImport == true || importrecord.NickName.MappedForImport == true)
                {
                    throw new Exception("Mapping conflict -- see \"NameFirstandMiddleandNick\" column.");
                }
            }
            // FullName excludes Title and the four name parts but not NickName.
            if (importrecord.FullName.MappedForImport == true)
            {
                if (importrecord.Title.MappedForImport == true || importrecord.FirstName.MappedForImport == true || importrecord.MiddleName.MappedForImport == true || importrecord.LastName.MappedForImport == true || importrecord.Suffix.MappedForImport == true)
                {
                    throw new Exception("Mapping conflict -- see \"FullName\" column.");
                }
            }
            if (importrecord.NameLastFirstandMiddleSuffix.MappedForImport == true)
            {
                if (importrecord.FirstName.MappedForImport == true || importrecord.MiddleName.MappedForImport == true || importrecord.LastName.MappedForImport == true || importrecord.Suffix.MappedForImport == true)
                {
                    throw new Exception("Mapping conflict -- see \"NameLastFirstandMiddleSuffix\" column.");
                }
            }

            // Amount and ContributionDate are required whichever name columns are used.
            if (importrecord.Amount.MappedForImport == false)
            {
                throw new Exception("Mapping error -- No column has been mapped to \"Amount\"");
            }

            if (importrecord.ContributionDate.MappedForImport == false)
            {
                throw new Exception("Mapping error -- No column has been mapped to \"Contribution Date\"");
            }

        }
    }
}
