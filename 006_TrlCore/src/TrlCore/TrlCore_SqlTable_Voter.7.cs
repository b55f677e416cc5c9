/*
 * Lazily builds and caches the column descriptors (date, decimal, integer and string) that the
 * Voter table class exposes, one read-only property per column. Each getter checks its private
 * backing field. On the first read it calls a base-class factory (CreateDescDateTime,
 * CreateDescDecimal, CreateDescInteger, CreateDescInteger_Identity or CreateDescString) with the
 * column's _ID_ and _CL_ values and its name, then applies any per-column settings and stores the
 * result. Later reads return that same instance, so settings made at creation, or by callers
 * afterwards, last as long as the table object. Some getters also read shared state from
 * this.context: globalLabel for user-field labels, skipped when it is null, and global.VoterTitle
 * for the key column's labels.
 */
using ExtCore;

namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter: TrlCore_SqlTable 
	{
        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.RegistrationDate
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime RegistrationDate
        {
            // The first read builds the RegistrationDate descriptor and stores it in
            // _RegistrationDate. Every later read skips creation and returns that stored instance,
            // so callers share one object per table instance.
            get
            {
                // The null test is the only guard, so creation runs again only if the backing
                // field is reset to null elsewhere in the class.
                if (this._RegistrationDate == null)
                {
                    // Passes the column's _ID_ and _CL_ values and its name string to the
                    // base-class date factory. No settings follow, so the descriptor keeps the
                    // factory's defaults.
                    this._RegistrationDate = this.CreateDescDateTime(_ID_RegistrationDate, _CL_RegistrationDate, "RegistrationDate");
                };
                return this._RegistrationDate;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.RegistrationLastChangedDate
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime RegistrationLastChangedDate
        {
            // Same lazy pattern as RegistrationDate: create once on first read, then return the
            // cached descriptor.
            get
            {
                if (this._RegistrationLastChangedDate == null)
                {
                    // No settings are applied after the factory call, so this date column keeps
                    // the factory's defaults.
                    this._RegistrationLastChangedDate = this.CreateDescDateTime(_ID_RegistrationLastChangedDate, _CL_RegistrationLastChangedDate, "RegistrationLastChangedDate");
                };
                return this._RegistrationLastChangedDate;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.UpdateDate
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime UpdateDate
        {
            // UpdateDate's descriptor does not exist until this property is first read; the other
            // date getters here work the same way.
            get
            {
                if (this._UpdateDate == null)
                {
                    // Plain factory call with no follow-up settings, the same as the two
                    // registration date columns above.
                    this._UpdateDate = this.CreateDescDateTime(_ID_UpdateDate, _CL_UpdateDate, "UpdateDate");
                };
                return this._UpdateDate;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.UserDate1
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime UserDate1
        {
            // Unlike the three date getters above, the user date getters also pull a display label
            // from the shared label set when one is present.
            get         
            {
                if (this._UserDate1 == null)
                {
                    // The descriptor has to be created before the label step, because that step
                    // writes to the field; reversing the order would dereference a null field.
                    this._UserDate1 = this.CreateDescDateTime(_ID_UserDate1, _CL_UserDate1, "UserDate1");
                    // globalLabel may be null. In that case the label step is skipped and the
                    // descriptor keeps whatever DisplayLabel the factory gave it.
                    if (this.context.globalLabel != null)
                    {
                        // The label is read from General_UserFieldDate1 only once, inside the
                        // creation block. Later reads of this property do not look at the shared
                        // label again.
                        this._UserDate1.DisplayLabel = this.context.globalLabel.General_UserFieldDate1.Label;
                    };
                };
                return this._UserDate1;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.UserDate2
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime UserDate2
        {
            // Same sequence as UserDate1: create, then optionally label from the shared label set,
            // then cache.
            get         
            {
                if (this._UserDate2 == null)
                {
                    // Create first; the label assignment below depends on this field being set.
                    this._UserDate2 = this.CreateDescDateTime(_ID_UserDate2, _CL_UserDate2, "UserDate2");
                    // A null globalLabel leaves the factory's label in place.
                    if (this.context.globalLabel != null)
                    {
                        // Takes its text from General_UserFieldDate2, read once at creation time.
                        this._UserDate2.DisplayLabel = this.context.globalLabel.General_UserFieldDate2.Label;
                    };
                };
                return this._UserDate2;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDateTime for column ContactTable.UserDate3
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime UserDate3
        {
            // Third user date column, built the same way as the first two.
            get         
            {
                if (this._UserDate3 == null)
                {
                    // The factory call comes first so the optional label step has an object to
                    // write to.
                    this._UserDate3 = this.CreateDescDateTime(_ID_UserDate3, _CL_UserDate3, "UserDate3");
                    // No shared labels means no override; the descriptor is still created and
                    // returned.
                    if (this.context.globalLabel != null)
                    {
                        // Reads General_UserFieldDate3 once, when the descriptor is first built.
                        this._UserDate3.DisplayLabel = this.context.globalLabel.General_UserFieldDate3.Label;
                    };
                };
                return this._UserDate3;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDecimal for column ContactTable.UserDecimal01
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal UserDecimal01
        {
            // User decimal getters follow the user date pattern but use the decimal factory, which
            // takes two more arguments.
            get         
            {
                if (this._UserDecimal01 == null)
                {
                    // Passes 2 and true after the name; all four UserDecimal getters pass these
                    // same two values.
                    this._UserDecimal01 = this.CreateDescDecimal(_ID_UserDecimal01, _CL_UserDecimal01, "UserDecimal01", 2, true);
                    // Skipped when globalLabel is null, leaving the factory's label.
                    if (this.context.globalLabel != null)
                    {
                        // The label comes from General_UserDecimal01 and is read only on first
                        // access.
                        this._UserDecimal01.DisplayLabel = this.context.globalLabel.General_UserDecimal01.Label;
                    };
                };
                return this._UserDecimal01;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDecimal for column ContactTable.UserDecimal02
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal UserDecimal02
        {
            // Same pattern as UserDecimal01.
            get         
            {
                if (this._UserDecimal02 == null)
                {
                    // Same factory arguments as UserDecimal01, differing only in ID, CL and name.
                    this._UserDecimal02 = this.CreateDescDecimal(_ID_UserDecimal02, _CL_UserDecimal02, "UserDecimal02", 2, true);
                    if (this.context.globalLabel != null)
                    {
                        // Label source is General_UserDecimal02, read once at creation.
                        this._UserDecimal02.DisplayLabel = this.context.globalLabel.General_UserDecimal02.Label;
                    };
                };
                return this._UserDecimal02;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDecimal for column ContactTable.UserDecimal03
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal UserDecimal03
        {
            // Third user decimal column, built like the first two.
            get         
            {
                if (this._UserDecimal03 == null)
                {
                    // Created before the label step, which writes to this field.
                    this._UserDecimal03 = this.CreateDescDecimal(_ID_UserDecimal03, _CL_UserDecimal03, "UserDecimal03", 2, true);
                    if (this.context.globalLabel != null)
                    {
                        // Label source is General_UserDecimal03; when globalLabel is null this
                        // line never runs.
                        this._UserDecimal03.DisplayLabel = this.context.globalLabel.General_UserDecimal03.Label;
                    };
                };
                return this._UserDecimal03;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescDecimal for column ContactTable.UserDecimal04
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal UserDecimal04
        {
            // This getter has no label step, so the descriptor's DisplayLabel is whatever
            // CreateDescDecimal assigns.
            get
            {
                if (this._UserDecimal04 == null)
                {
                    // Same decimal factory arguments as the other three user decimal columns.
                    this._UserDecimal04 = this.CreateDescDecimal(_ID_UserDecimal04, _CL_UserDecimal04, "UserDecimal04", 2, true);
                };
                return this._UserDecimal04;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.AddressDefaultDisplayId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger AddressDefaultDisplayId
        {
            // The integer getters below build on CreateDescInteger. Several then set NullAllowed,
            // Size or EntityName on the new descriptor before caching it.
            get
            {
                if (this._AddressDefaultDisplayId == null)
                {
                    // Integer factory call; the settings that follow change this default
                    // descriptor.
                    this._AddressDefaultDisplayId = this.CreateDescInteger(_ID_AddressDefaultDisplayId, _CL_AddressDefaultDisplayId, "AddressDefaultDisplayId");
                    // Set inside the creation block, so it runs once, right after creation and
                    // before any caller receives the descriptor.
                    this._AddressDefaultDisplayId.NullAllowed = true;
                };
                return this._AddressDefaultDisplayId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.AddressMailingId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger AddressMailingId
        {
            get
            {
                // The five Address*Id getters share this pattern: create the integer descriptor,
                // then set NullAllowed to true.
                if (this._AddressMailingId == null)
                {
                    this._AddressMailingId = this.CreateDescInteger(_ID_AddressMailingId, _CL_AddressMailingId, "AddressMailingId");
                    // Applied once at creation; a caller that later changes NullAllowed changes
                    // the one shared instance.
                    this._AddressMailingId.NullAllowed = true;
                };
                return this._AddressMailingId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.AddressMainHomeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger AddressMainHomeId
        {
            get
            {
                if (this._AddressMainHomeId == null)
                {
                    // Same integer factory call and NullAllowed setting as the other address id
                    // columns.
                    this._AddressMainHomeId = this.CreateDescInteger(_ID_AddressMainHomeId, _CL_AddressMainHomeId, "AddressMainHomeId");
                    this._AddressMainHomeId.NullAllowed = true;
                };
                return this._AddressMainHomeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.AddressMainWorkId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger AddressMainWorkId
        {
            get
            {
                if (this._AddressMainWorkId == null)
                {
                    // Created on first read only, like every getter here.
                    this._AddressMainWorkId = this.CreateDescInteger(_ID_AddressMainWorkId, _CL_AddressMainWorkId, "AddressMainWorkId");
                    this._AddressMainWorkId.NullAllowed = true;
                };
                return this._AddressMainWorkId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.AddressRegistrationId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger AddressRegistrationId
        {
            get
            {
                if (this._AddressRegistrationId == null)
                {
                    this._AddressRegistrationId = this.CreateDescInteger(_ID_AddressRegistrationId, _CL_AddressRegistrationId, "AddressRegistrationId");
                    // Last of the address id group; same single NullAllowed override.
                    this._AddressRegistrationId.NullAllowed = true;
                };
                return this._AddressRegistrationId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.BirthYear
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger BirthYear
        {
            get
            {
                // BirthYear overrides Size instead of NullAllowed, so NullAllowed keeps the
                // factory's default.
                if (this._BirthYear == null)
                {
                    this._BirthYear = this.CreateDescInteger(_ID_BirthYear, _CL_BirthYear, "BirthYear");
                    // Size is set to 2 here; TableSection and UnopenedMessageCountSinceLastOpen
                    // use the same value.
                    this._BirthYear.Size = 2;
                };
                return this._BirthYear;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.CandidateXid
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger CandidateXid
        {
            get
            {
                if (this._CandidateXid == null)
                {
                    // Created with the column name "CandidateXid".
                    this._CandidateXid = this.CreateDescInteger(_ID_CandidateXid, _CL_CandidateXid, "CandidateXid");
                    // The column is marked NullAllowed like the other id columns.
                    this._CandidateXid.NullAllowed = true;
                    // EntityName differs from the name passed to the factory only in the case of
                    // the letter I, so a case-sensitive comparison of the two strings treats them
                    // as different.
                    this._CandidateXid.EntityName = "CandidateXId";
                };
                return this._CandidateXid;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.ContactId
        ///</summary>
        [ColumnDescriptorAttribute()]
        [IdentityKeyAttribute()]
        public ExtCore_DescInteger ContactId
        {
            // ContactId carries IdentityKeyAttribute and is the only getter here that uses the
            // identity factory.
            get
            {
                if (this._ContactId == null)
                {
                    // Uses CreateDescInteger_Identity instead of CreateDescInteger; both labels
                    // set below overwrite whatever labels that factory gives.
                    this._ContactId = this.CreateDescInteger_Identity(_ID_ContactId, _CL_ContactId, "ContactId");
                    // context.global is read without the null check used for globalLabel, so it
                    // has to be set before ContactId is first read. For example, if VoterTitle is
                    // "Member", DisplayLabel becomes "MemberId".
                    this._ContactId.DisplayLabel = this.context.global.VoterTitle + "Id";
                    // LabelLong adds a space before "Id", so with VoterTitle "Member" it reads
                    // "Member Id". Both labels are captured once, at creation.
                    this._ContactId.LabelLong = this.context.global.VoterTitle + " Id";
                };
                return this._ContactId;
            }
        }
	
        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.ContributorTypeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger ContributorTypeId
        {
            // Integer column with a Size override and no NullAllowed change.
            get
            {
                if (this._ContributorTypeId == null)
                {
                    this._ContributorTypeId = this.CreateDescInteger(_ID_ContributorTypeId, _CL_ContributorTypeId, "ContributorTypeId");
                    // Size is set to 1, the same as DefaultDisplayAddressType and the four
                    // MiscByte columns.
                    this._ContributorTypeId.Size = 1;
                };
                return this._ContributorTypeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.CorporationTypeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger CorporationTypeId
        {
            get
            {
                if (this._CorporationTypeId == null)
                {
                    // Plain integer descriptor; the nullable flag follows.
                    this._CorporationTypeId = this.CreateDescInteger(_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId");
                    // NullAllowed is set to true once, at creation.
                    this._CorporationTypeId.NullAllowed = true;
                };
                return this._CorporationTypeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.CreateContactId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger CreateContactId
        {
            // This getter makes no changes after the factory call. UpdateContactId, further down,
            // does set NullAllowed.
            get
            {
                if (this._CreateContactId == null)
                {
                    // Factory defaults only, so NullAllowed stays at whatever CreateDescInteger
                    // sets.
                    this._CreateContactId = this.CreateDescInteger(_ID_CreateContactId, _CL_CreateContactId, "CreateContactId");
                };
                return this._CreateContactId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.CreditCardId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger CreditCardId
        {
            get
            {
                // Same create-then-allow-null pattern as the address id columns.
                if (this._CreditCardId == null)
                {
                    this._CreditCardId = this.CreateDescInteger(_ID_CreditCardId, _CL_CreditCardId, "CreditCardId");
                    // The one setting applied to CreditCardId.
                    this._CreditCardId.NullAllowed = true;
                };
                return this._CreditCardId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.DefaultDisplayAddressType
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger DefaultDisplayAddressType
        {
            get
            {
                // Overrides Size, not NullAllowed.
                if (this._DefaultDisplayAddressType == null)
                {
                    this._DefaultDisplayAddressType = this.CreateDescInteger(_ID_DefaultDisplayAddressType, _CL_DefaultDisplayAddressType, "DefaultDisplayAddressType");
                    // Size is set to 1 after creation.
                    this._DefaultDisplayAddressType.Size = 1;
                };
                return this._DefaultDisplayAddressType;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.DocumentId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger DocumentId
        {
            get
            {
                // Nullable integer column, built like CreditCardId.
                if (this._DocumentId == null)
                {
                    this._DocumentId = this.CreateDescInteger(_ID_DocumentId, _CL_DocumentId, "DocumentId");
                    // Applied once at creation.
                    this._DocumentId.NullAllowed = true;
                };
                return this._DocumentId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.FamilyId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger FamilyId
        {
            // FamilyId keeps factory defaults, while HouseholdId below sets NullAllowed.
            get
            {
                if (this._FamilyId == null)
                {
                    // No follow-up settings.
                    this._FamilyId = this.CreateDescInteger(_ID_FamilyId, _CL_FamilyId, "FamilyId");
                };
                return this._FamilyId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.FamilySize
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger FamilySize
        {
            // Factory defaults only; no Size or NullAllowed override.
            get
            {
                if (this._FamilySize == null)
                {
                    // Plain integer descriptor for FamilySize.
                    this._FamilySize = this.CreateDescInteger(_ID_FamilySize, _CL_FamilySize, "FamilySize");
                };
                return this._FamilySize;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.HouseholdId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger HouseholdId
        {
            get
            {
                // Nullable integer column.
                if (this._HouseholdId == null)
                {
                    this._HouseholdId = this.CreateDescInteger(_ID_HouseholdId, _CL_HouseholdId, "HouseholdId");
                    // Set once, before the descriptor is cached.
                    this._HouseholdId.NullAllowed = true;
                };
                return this._HouseholdId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.IfCAandCmmtWhoIsTreasurer_ContactId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger IfCAandCmmtWhoIsTreasurer_ContactId
        {
            get
            {
                if (this._IfCAandCmmtWhoIsTreasurer_ContactId == null)
                {
                    // Integer descriptor with two follow-up flags.
                    this._IfCAandCmmtWhoIsTreasurer_ContactId = this.CreateDescInteger(_ID_IfCAandCmmtWhoIsTreasurer_ContactId, _CL_IfCAandCmmtWhoIsTreasurer_ContactId, "IfCAandCmmtWhoIsTreasurer_ContactId");
                    // Marks the column NullAllowed, as for the other id columns.
                    this._IfCAandCmmtWhoIsTreasurer_ContactId.NullAllowed = true;
                    // Sets SkipWhenCreatingSqlBuilder on this descriptor. The only other getter
                    // here that sets it is Legacy_Household_HouseholdRecord.
                    this._IfCAandCmmtWhoIsTreasurer_ContactId.SkipWhenCreatingSqlBuilder = true;
                };
                return this._IfCAandCmmtWhoIsTreasurer_ContactId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.ImportReferenceKey
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger ImportReferenceKey
        {
            get
            {
                if (this._ImportReferenceKey == null)
                {
                    // Nullable integer column for ImportReferenceKey.
                    this._ImportReferenceKey = this.CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey");
                    // The one override for this column, applied at creation.
                    this._ImportReferenceKey.NullAllowed = true;
                };
                return this._ImportReferenceKey;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.MiscByte1
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger MiscByte1
        {
            // The four MiscByte getters are identical apart from their ID, CL and name, and each
            // sets Size to 1.
            get
            {
                if (this._MiscByte1 == null)
                {
                    this._MiscByte1 = this.CreateDescInteger(_ID_MiscByte1, _CL_MiscByte1, "MiscByte1");
                    // Size is set to 1 right after creation.
                    this._MiscByte1.Size = 1;
                };
                return this._MiscByte1;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.MiscByte2
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger MiscByte2
        {
            get
            {
                if (this._MiscByte2 == null)
                {
                    this._MiscByte2 = this.CreateDescInteger(_ID_MiscByte2, _CL_MiscByte2, "MiscByte2");
                    // Same Size override as MiscByte1.
                    this._MiscByte2.Size = 1;
                };
                return this._MiscByte2;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.MiscByte3
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger MiscByte3
        {
            get
            {
                if (this._MiscByte3 == null)
                {
                    this._MiscByte3 = this.CreateDescInteger(_ID_MiscByte3, _CL_MiscByte3, "MiscByte3");
                    // Same Size override as the other MiscByte columns.
                    this._MiscByte3.Size = 1;
                };
                return this._MiscByte3;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.MiscByte4
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger MiscByte4
        {
            get
            {
                if (this._MiscByte4 == null)
                {
                    this._MiscByte4 = this.CreateDescInteger(_ID_MiscByte4, _CL_MiscByte4, "MiscByte4");
                    // Last MiscByte column; same single Size setting.
                    this._MiscByte4.Size = 1;
                };
                return this._MiscByte4;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.MiscInteger2
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger MiscInteger2
        {
            get
            {
                if (this._MiscInteger2 == null)
                {
                    // MiscInteger2 keeps factory defaults, with no Size override, unlike the
                    // MiscByte columns.
                    this._MiscInteger2 = this.CreateDescInteger(_ID_MiscInteger2, _CL_MiscInteger2, "MiscInteger2");
                };
                return this._MiscInteger2;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.OrgId
        ///</summary>
        [ColumnDescriptorAttribute()]
        [LicenseDatabaseOnly()]
        public ExtCore_DescInteger OrgId
        {
            // OrgId has LicenseDatabaseOnly both as an attribute on the property and as a flag set
            // on the descriptor below.
            get
            {
                if (this._OrgId == null)
                {
                    // Integer factory call; two flags follow.
                    this._OrgId = this.CreateDescInteger(_ID_OrgId, _CL_OrgId, "OrgId");
                    // Nullable like the other id columns.
                    this._OrgId.NullAllowed = true;
                    // The attribute is metadata on the property, while this flag is stored on the
                    // descriptor object, so code that holds only the descriptor can read it.
                    this._OrgId.LicenseDatabaseOnly = true;
                };
                return this._OrgId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.PayrollFrequency
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger PayrollFrequency
        {
            get
            {
                if (this._PayrollFrequency == null)
                {
                    // No overrides; PayrollFrequency keeps the factory defaults.
                    this._PayrollFrequency = this.CreateDescInteger(_ID_PayrollFrequency, _CL_PayrollFrequency, "PayrollFrequency");
                };
                return this._PayrollFrequency;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.RelatedCommitteeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger RelatedCommitteeId
        {
            get
            {
                if (this._RelatedCommitteeId == null)
                {
                    // Created through the integer factory, then marked nullable.
                    this._RelatedCommitteeId = this.CreateDescInteger(_ID_RelatedCommitteeId, _CL_RelatedCommitteeId, "RelatedCommitteeId");
                    // Applied once, at creation.
                    this._RelatedCommitteeId.NullAllowed = true;
                };
                return this._RelatedCommitteeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.SourceId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger SourceId
        {
            get
            {
                if (this._SourceId == null)
                {
                    // SourceId keeps the factory defaults, including NullAllowed.
                    this._SourceId = this.CreateDescInteger(_ID_SourceId, _CL_SourceId, "SourceId");
                };
                return this._SourceId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.StateOccupationTypeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger StateOccupationTypeId
        {
            get
            {
                if (this._StateOccupationTypeId == null)
                {
                    // Nullable integer column.
                    this._StateOccupationTypeId = this.CreateDescInteger(_ID_StateOccupationTypeId, _CL_StateOccupationTypeId, "StateOccupationTypeId");
                    // The single override for StateOccupationTypeId.
                    this._StateOccupationTypeId.NullAllowed = true;
                };
                return this._StateOccupationTypeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.TableSection
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger TableSection
        {
            get
            {
                if (this._TableSection == null)
                {
                    // Integer column with a Size override.
                    this._TableSection = this.CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    // Size is set to 2, the same as BirthYear.
                    this._TableSection.Size = 2;
                };
                return this._TableSection;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.UnopenedMessageCountSinceLastOpen
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger UnopenedMessageCountSinceLastOpen
        {
            // This getter applies the most settings of any in the class: four after creation.
            get
            {
                if (this._UnopenedMessageCountSinceLastOpen == null)
                {
                    // Created under the long column name; the last setting below gives it a
                    // shorter EntityName.
                    this._UnopenedMessageCountSinceLastOpen = this.CreateDescInteger(_ID_UnopenedMessageCountSinceLastOpen, _CL_UnopenedMessageCountSinceLastOpen, "UnopenedMessageCountSinceLastOpen");
                    // Size is set to 2.
                    this._UnopenedMessageCountSinceLastOpen.Size = 2;
                    // AllowEdit is set to true. It is the only getter here that sets AllowEdit.
                    this._UnopenedMessageCountSinceLastOpen.AllowEdit = true;
                    // IsSummable is set to true. It is the only getter here that sets IsSummable.
                    this._UnopenedMessageCountSinceLastOpen.IsSummable = true;
                    // EntityName "UnopenedMessageCount" drops the "SinceLastOpen" part of the
                    // column name passed to the factory.
                    this._UnopenedMessageCountSinceLastOpen.EntityName = "UnopenedMessageCount";
                };
                return this._UnopenedMessageCountSinceLastOpen;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.UpdateContactId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger UpdateContactId
        {
            get
            {
                if (this._UpdateContactId == null)
                {
                    // Integer descriptor, marked nullable below, unlike CreateContactId.
                    this._UpdateContactId = this.CreateDescInteger(_ID_UpdateContactId, _CL_UpdateContactId, "UpdateContactId");
                    // Applied once at creation.
                    this._UpdateContactId.NullAllowed = true;
                };
                return this._UpdateContactId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.UserId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (this._UserId == null)
                {
                    // Nullable integer column for UserId.
                    this._UserId = this.CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
                    // The one override for this column.
                    this._UserId.NullAllowed = true;
                };
                return this._UserId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.VoteHistoryPercent
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger VoteHistoryPercent
        {
            get
            {
                if (this._VoteHistoryPercent == null)
                {
                    // VoteHistoryPercent keeps the factory defaults.
                    this._VoteHistoryPercent = this.CreateDescInteger(_ID_VoteHistoryPercent, _CL_VoteHistoryPercent, "VoteHistoryPercent");
                };
                return this._VoteHistoryPercent;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescInteger for column ContactTable.VoterImageKey
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger VoterImageKey
        {
            get
            {
                if (this._VoterImageKey == null)
                {
                    // Created under the column name "VoterImageKey".
                    this._VoterImageKey = this.CreateDescInteger(_ID_VoterImageKey, _CL_VoterImageKey, "VoterImageKey");
                    // Marked NullAllowed, like the other key columns.
                    this._VoterImageKey.NullAllowed = true;
                    // EntityName is set to "ContactImageKey", which differs from the column name
                    // passed to the factory.
                    this._VoterImageKey.EntityName = "ContactImageKey";
                };
                return this._VoterImageKey;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.AffidavitNumber
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString AffidavitNumber
        {
            // The string getters below all use CreateDescString with a numeric argument after the
            // name and, in most cases, one or two boolean arguments.
            get
            {
                if (this._AffidavitNumber == null)
                {
                    // The four-argument form: 255 and no boolean. Family, GroupNote,
                    // HouseholdNatRecord, ImportData and IssueNote also use this form.
                    this._AffidavitNumber = this.CreateDescString(_ID_AffidavitNumber, _CL_AffidavitNumber, "AffidavitNumber", 255);
                };
                return this._AffidavitNumber;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.AltEmailAddress
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString AltEmailAddress
        {
            get
            {
                if (this._AltEmailAddress == null)
                {
                    // The five-argument form with 255 and true; most string columns here pass
                    // these same two values.
                    this._AltEmailAddress = this.CreateDescString(_ID_AltEmailAddress, _CL_AltEmailAddress, "AltEmailAddress", 255, true);
                };
                return this._AltEmailAddress;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.AltEmailNote
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString AltEmailNote
        {
            get
            {
                if (this._AltEmailNote == null)
                {
                    // Same arguments as AltEmailAddress.
                    this._AltEmailNote = this.CreateDescString(_ID_AltEmailNote, _CL_AltEmailNote, "AltEmailNote", 255, true);
                };
                return this._AltEmailNote;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.BirthPlace
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString BirthPlace
        {
            get
            {
                if (this._BirthPlace == null)
                {
                    // Same 255 and true arguments as the email columns.
                    this._BirthPlace = this.CreateDescString(_ID_BirthPlace, _CL_BirthPlace, "BirthPlace", 255, true);
                };
                return this._BirthPlace;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.BusWebSite
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString BusWebSite
        {
            get
            {
                if (this._BusWebSite == null)
                {
                    // Passes 80 instead of 255, with true.
                    this._BusWebSite = this.CreateDescString(_ID_BusWebSite, _CL_BusWebSite, "BusWebSite", 80, true);
                };
                return this._BusWebSite;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.CFBRegistration
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString CFBRegistration
        {
            get
            {
                if (this._CFBRegistration == null)
                {
                    // 255 and true, with no follow-up settings.
                    this._CFBRegistration = this.CreateDescString(_ID_CFBRegistration, _CL_CFBRegistration, "CFBRegistration", 255, true);
                };
                return this._CFBRegistration;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.EmailAddress
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString EmailAddress
        {
            get
            {
                if (this._EmailAddress == null)
                {
                    // Same arguments as AltEmailAddress.
                    this._EmailAddress = this.CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255, true);
                };
                return this._EmailAddress;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.EmailNote
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString EmailNote
        {
            get
            {
                if (this._EmailNote == null)
                {
                    // Same arguments as EmailAddress.
                    this._EmailNote = this.CreateDescString(_ID_EmailNote, _CL_EmailNote, "EmailNote", 255, true);
                };
                return this._EmailNote;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.EmployeeId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString EmployeeId
        {
            get
            {
                if (this._EmployeeId == null)
                {
                    // Although the name ends in Id, this is a string descriptor with 255 and true,
                    // not an integer one.
                    this._EmployeeId = this.CreateDescString(_ID_EmployeeId, _CL_EmployeeId, "EmployeeId", 255, true);
                };
                return this._EmployeeId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.Employer
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Employer
        {
            get
            {
                if (this._Employer == null)
                {
                    // The six-argument form with 50 and two true values. FirstName, JobTitle and
                    // Occupation also pass two booleans.
                    this._Employer = this.CreateDescString(_ID_Employer, _CL_Employer, "Employer", 50, true, true);
                };
                return this._Employer;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.EntityFilerId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString EntityFilerId
        {
            get
            {
                if (this._EntityFilerId == null)
                {
                    // Passes 20, the smallest number given to any string column here, with true.
                    this._EntityFilerId = this.CreateDescString(_ID_EntityFilerId, _CL_EntityFilerId, "EntityFilerId", 20, true);
                };
                return this._EntityFilerId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.FacebookUserId
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString FacebookUserId
        {
            get
            {
                if (this._FacebookUserId == null)
                {
                    // The only string getter here that passes false as the boolean argument.
                    this._FacebookUserId = this.CreateDescString(_ID_FacebookUserId, _CL_FacebookUserId, "FacebookUserId", 255, false);
                };
                return this._FacebookUserId;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.Family
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Family
        {
            get
            {
                if (this._Family == null)
                {
                    // Four-argument form with 50 and no boolean.
                    this._Family = this.CreateDescString(_ID_Family, _CL_Family, "Family", 50);
                };
                return this._Family;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.FirstName
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString FirstName
        {
            get
            {
                if (this._FirstName == null)
                {
                    // Passes 100 and two true values. LastName, MiddleName and NickName pass 50
                    // and a single true.
                    this._FirstName = this.CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 100, true, true);
                };
                return this._FirstName;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.GroupNote
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString GroupNote
        {
            get
            {
                if (this._GroupNote == null)
                {
                    // Passes 64000 with no boolean, like ImportData and IssueNote. Notes passes
                    // 64000 with true.
                    this._GroupNote = this.CreateDescString(_ID_GroupNote, _CL_GroupNote, "GroupNote", 64000);
                };
                return this._GroupNote;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.HouseholdNatRecord
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString HouseholdNatRecord
        {
            get
            {
                if (this._HouseholdNatRecord == null)
                {
                    // Four-argument form with 50, like Family.
                    this._HouseholdNatRecord = this.CreateDescString(_ID_HouseholdNatRecord, _CL_HouseholdNatRecord, "HouseholdNatRecord", 50);
                };
                return this._HouseholdNatRecord;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.ImportData
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString ImportData
        {
            get
            {
                if (this._ImportData == null)
                {
                    // Same 64000 and no boolean as GroupNote.
                    this._ImportData = this.CreateDescString(_ID_ImportData, _CL_ImportData, "ImportData", 64000);
                };
                return this._ImportData;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.IssueNote
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString IssueNote
        {
            get
            {
                if (this._IssueNote == null)
                {
                    // Same arguments as GroupNote and ImportData.
                    this._IssueNote = this.CreateDescString(_ID_IssueNote, _CL_IssueNote, "IssueNote", 64000);
                };
                return this._IssueNote;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.JobTitle
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString JobTitle
        {
            get
            {
                if (this._JobTitle == null)
                {
                    // Six-argument form with 50 and two true values, like Employer and Occupation.
                    this._JobTitle = this.CreateDescString(_ID_JobTitle, _CL_JobTitle, "JobTitle", 50, true, true);
                };
                return this._JobTitle;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.LastName
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString LastName
        {
            get
            {
                if (this._LastName == null)
                {
                    // Five-argument form with 50 and true; MiddleName and NickName match.
                    this._LastName = this.CreateDescString(_ID_LastName, _CL_LastName, "LastName", 50, true);
                };
                return this._LastName;
            }
        }
        
        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.Legacy_Household_HouseholdRecord
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Legacy_Household_HouseholdRecord
        {
            get
            {
                if (this._Legacy_Household_HouseholdRecord == null)
                {
                    // Five-argument form with 50 and true; a flag setting follows.
                    this._Legacy_Household_HouseholdRecord = this.CreateDescString(_ID_Legacy_Household_HouseholdRecord, _CL_Legacy_Household_HouseholdRecord, "Legacy_Household_HouseholdRecord", 50, true);
                    // Sets SkipWhenCreatingSqlBuilder, as IfCAandCmmtWhoIsTreasurer_ContactId
                    // does; set once, at creation.
                    this._Legacy_Household_HouseholdRecord.SkipWhenCreatingSqlBuilder = true;
                };
                return this._Legacy_Household_HouseholdRecord;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.MiddleName
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString MiddleName
        {
            get
            {
                if (this._MiddleName == null)
                {
                    // Same arguments as LastName.
                    this._MiddleName = this.CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 50, true);
                };
                return this._MiddleName;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.MiscString02
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString MiscString02
        {
            get
            {
                if (this._MiscString02 == null)
                {
                    // The three MiscString getters all pass 255 and true and apply no settings
                    // afterwards.
                    this._MiscString02 = this.CreateDescString(_ID_MiscString02, _CL_MiscString02, "MiscString02", 255, true);
                };
                return this._MiscString02;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.MiscString03
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString MiscString03
        {
            get
            {
                if (this._MiscString03 == null)
                {
                    // Same arguments as MiscString02.
                    this._MiscString03 = this.CreateDescString(_ID_MiscString03, _CL_MiscString03, "MiscString03", 255, true);
                };
                return this._MiscString03;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.MiscString04
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString MiscString04
        {
            get
            {
                if (this._MiscString04 == null)
                {
                    // Same arguments as MiscString02 and MiscString03.
                    this._MiscString04 = this.CreateDescString(_ID_MiscString04, _CL_MiscString04, "MiscString04", 255, true);
                };
                return this._MiscString04;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.NickName
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString NickName
        {
            get
            {
                if (this._NickName == null)
                {
                    // Same 50 and true as LastName and MiddleName.
                    this._NickName = this.CreateDescString(_ID_NickName, _CL_NickName, "NickName", 50, true);
                };
                return this._NickName;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.Notes
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Notes
        {
            get
            {
                if (this._Notes == null)
                {
                    // Passes 64000 like the other note columns, but adds true, which GroupNote,
                    // ImportData and IssueNote do not.
                    this._Notes = this.CreateDescString(_ID_Notes, _CL_Notes, "Notes", 64000, true);
                };
                return this._Notes;
            }
        }

        ///
        ///<summary>
        ///  Get ExtCore_DescString for column ContactTable.Occupation
        ///</summary>
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Occupation
        {
            get
            {
                if (this._Occupation == null)
                {
                    // Six-argument form with 50 and two true values, matching Employer and
                    // JobTitle.
                    this._Occupation = this.CreateDescString(_ID_Occupation, _CL_Occupation, "Occupation", 50, true, true);
                };
                return this._Occupation;
            }
        }
    }
}
