/*
 * Adds lookup, label and cached reference-table helpers to the global object, so other code can
 * turn names into IDs and IDs into names, and can check whether a descriptor is visible. Most Get
 * methods follow one pattern. A parameterless form loads a table once into a field and then
 * returns that same instance. A bool form nulls the field first to force a reload. A group-read
 * form always builds a new table and passes its select text to an ExtCore_SqlGroupRead instead of
 * loading it. Some Find methods read a cached field without loading it, so the matching Get method
 * must fill that field first. Elections are also copied into an array indexed by ElectionId, so a
 * name can be read without a scan.
 */
using ExtCore;

// ReSharper disable All

namespace TrlCore
{
    public partial class TrlCore_Global : ExtCore.ExtCore_Global
    {
        /// <summary>
        /// Fills arraylist with one entry per row of sqltable, pairing the integer descriptor's
        /// value with the string descriptor's text from that row. Both descriptors must belong to
        /// sqltable. If either does not, an ExtCore_Exception is thrown before the list is touched,
        /// so a mismatched call leaves arraylist unchanged.
        /// </summary>
        public void CreateIndex(ExtCore_SqlTable sqltable, ExtCore_DescInteger descint, ExtCore_DescString descstr, ExtCore_ArrayList arraylist)
        {
            if (descint.OwnerTable != sqltable)
            {
                throw new ExtCore_Exception(null);
            }

            if (descstr.OwnerTable != sqltable)
            {
                throw new ExtCore_Exception(null);
            }

            // The list is emptied first so that it holds only this table's rows. For a table with
            // no rows it ends up empty.
            arraylist.Clear();

            for (int intI = 0; intI < sqltable.dtable.Rows.Count; intI++)
            {
                // The loop relies on GetData(intI) making descint and descstr show row intI, which
                // is why both were checked to belong to this table. Entries are added in row
                // order: rows (5,"A") and (2,"B") give Create(5,"A") and then Create(2,"B").
                sqltable.GetData(intI);
                arraylist.Create(descint.Data, descstr.Text);
            }

        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Define Contraint Relationships for the FormatDetail Table
        /// </summary>
        /// <param name="sqltable"></param>
        /// <remarks></remarks>
        /// ---------------------------------------------------------------------------------------
        public void DefineConstraints_FormatDetail(ExtCore_SqlTable sqltable)
        {
            // The cast throws InvalidCastException if sqltable is not an
            // ExtCore_SqlTable_FormatDetail, so this must only be called for that table. Each of
            // the three calls links one id column of the format detail table to the table and
            // column codes given as strings.
            var sqltablef = (ExtCore_SqlTable_FormatDetail)sqltable;
            sqltablef.DefineConstraint_Foreign(sqltablef.WhereCommitteeId, "TB009974", "CL010006");
            sqltablef.DefineConstraint_Foreign(sqltablef.WhereElectionId, "TB010656", "CL010653");
            sqltablef.DefineConstraint_Foreign(sqltablef.WhereEventId, "TB011277", "CL011279");
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Allows for testing a descriptor to decide whether it should be selected.
        /// </summary>
        /// <param name="sqltable"></param>
        /// <param name="descobj"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public override bool FilterDescriptor(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj)
        {
            // The checks run in order, and the first one that fails returns false. A descriptor is
            // kept only if it passes every check that applies to it. For voter tables, descriptors
            // whose DisplayName begins with "Legacy_" are always hidden, whatever the user's
            // rights.
            if (sqltable is TrlCore_SqlTable_Voter sqlvoter)
            {
                if (descobj.DisplayName.StartsWith("Legacy_"))
                {
                    return false;
                }
            }

            // A descriptor that needs contribution security is shown only when
            // AllowRead_Contribution is set. Example: a descriptor flagged for both contribution
            // and security, for a user who has read-contribution but not update-security, passes
            // this test and fails the next one.
            if (descobj.SecurityRequired_Contribution)
            {
                if (!this.AllowRead_Contribution)
                {
                    return false;
                }
            }

            // Descriptors that need security-level access require AllowUpdate_Security, which is
            // an update right and not just a read right.
            if (descobj.SecurityRequired_Security)
            {
                if (!this.AllowUpdate_Security)
                {
                    return false;
                }
            }

            return true;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the name of an election.
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public string FindElection(int intId)
        {
            // Scans this.sqlelection row by row. That table must already be loaded, for example by
            // GetElections, because it is read here without a null check. Returns the trimmed name
            // of the first row whose ElectionId equals intId, or an empty string when no row does.
            string strResult = "";

            for (int intI = 0; intI < this.sqlelection.dtable.Rows.Count; intI++)
            {
                this.sqlelection.GetData(intI);
                if (this.sqlelection.ElectionId.Data == intId)
                {
                    strResult = this.sqlelection.ElectionName.Text.Trim();
                    // Stopping at the first match means that duplicate IDs resolve to the earliest
                    // row in the table's order.
                    break;
                }
            }

            return strResult;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the ID of an election.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindElection(string strName)
        {
            int intN;

            // Looks an election up by name through a DataView on the global election table and
            // returns its ElectionId, or -1 when no row matches.
            var sqlelection = this.context.@global.sqlelection;

            // The name is lowercased and trimmed before the search, so input such as "  General "
            // is searched as "general". Whether it matches then depends on how the view compares
            // against the stored names.
            strName = strName.ToLower();
            strName = strName.Trim();

            // The view is built only on first use and is then kept on the table object, so later
            // calls reuse its key column. The key is ElectionName's GridColName when context.UseQ
            // is set, and its SqlColName otherwise.
            if (sqlelection.dataview is null)
            {
                if (context.UseQ)
                {
                    sqlelection.dataview = sqlelection.CreateDataView("", sqlelection.ElectionName.GridColName);
                }
                else
                {
                    sqlelection.dataview = sqlelection.CreateDataView("", sqlelection.ElectionName.SqlColName);
                }
            }

            // Find returns a position in the view, not in dtable. That is why the row is fetched
            // with GetDataThruView rather than GetData.
            intN = sqlelection.dataview.Find(strName);
            if (intN == -1)
            {
                return -1;
            }

            sqlelection.GetDataThruView(intN);
            return sqlelection.ElectionId.Data;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the cycle start and end  for an election.
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="dtCycleStart"></param>
        /// <param name="dtCycleEnd"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public string FindElectionDates(int intId, out System.DateTime dtCycleStart, out System.DateTime dtCycleEnd)
        {
            // The out values default to DateTime.MinValue and DateTime.MaxValue. When intId is not
            // found, the caller gets an empty name and an unbounded date range instead of an
            // exception.
            string strResult = "";
            dtCycleStart = System.DateTime.MinValue;
            dtCycleEnd = System.DateTime.MaxValue;

            for (int intI = 0; intI < this.sqlelection.dtable.Rows.Count; intI++)
            {
                // Like FindElection(int), this scans the already loaded this.sqlelection and stops
                // at the first matching ID.
                this.sqlelection.GetData(intI);
                if (this.sqlelection.ElectionId.Data == intId)
                {
                    strResult = this.sqlelection.ElectionName.Text.Trim();
                    dtCycleStart = this.sqlelection.CycleStartDate.Data;
                    // The cycle end is the ElectionDate itself, so the cycle runs from
                    // CycleStartDate up to that date.
                    dtCycleEnd = this.sqlelection.ElectionDate.Data;
                    break;
                }
            }

            return strResult;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the ID of an event.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindEvent(string strName)
        {
            int intI;

            TrlCore_SqlTable_Event sqlevent;
            // Gets the events table through GetEvents, which forwards to sqldatabasePrimary. It
            // then searches that table by the lowercased, trimmed name and returns the EventId, or
            // -1 when there is no match.
            sqlevent = this.context.@global.GetEvents();

            strName = strName.ToLower();
            strName = strName.Trim();

            // The DataView is created only when the table has none, and it is shared with
            // FindEvent(int). Whichever of the two methods builds it first decides its key column
            // for both; this method keys it on EventName.
            if (sqlevent.dataview is null)
            {
                if (context.UseQ)
                {
                    sqlevent.dataview = sqlevent.CreateDataView("", sqlevent.EventName.GridColName);
                }
                else
                {
                    sqlevent.dataview = sqlevent.CreateDataView("", sqlevent.EventName.SqlColName);
                }
            }

            // A position of -1 means no match and is returned unchanged. Any other value is a view
            // position, and the row is read through GetDataThruView.
            intI = sqlevent.dataview.Find(strName);
            if (intI == -1)
            {
                return -1;
            }

            sqlevent.GetDataThruView(intI);
            return sqlevent.EventId.Data;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the ID of an event.
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindEvent(int intId)
        {
            int intI;

            // Searches the events DataView for intId and returns the EventId of the matching row.
            // On success the result equals intId and on failure it is -1, so the method works as
            // an existence check.
            var sqlevent = this.context.@global.GetEvents();

            // When no view exists yet, it is keyed on EventId, using GridColName under
            // context.UseQ and SqlColName otherwise. An existing view is reused as it is.
            if (sqlevent.dataview is null)
            {
                if (context.UseQ)
                {
                    sqlevent.dataview = sqlevent.CreateDataView("", sqlevent.EventId.GridColName);
                }
                else
                {
                    sqlevent.dataview = sqlevent.CreateDataView("", sqlevent.EventId.SqlColName);
                }
            }

            intI = sqlevent.dataview.Find(intId);
            if (intI == -1)
            {
                return -1;
            }

            sqlevent.GetDataThruView(intI);
            return sqlevent.EventId.Data;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find nation code for a given state column.
        /// </summary>
        /// <param name="strState"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public string FindNationCodeFromState(string strState)
        {
            // Walks the states table returned by GetStates row by row. It returns the nation code
            // joined onto the first state whose StateCode equals strState.
            var sqlstate = context.@global.GetStates();

            for (int intI = 0; intI < sqlstate.dtable.Rows.Count; intI++)
            {
                sqlstate.GetData(intI);
                // The comparison is C# string equality, which is exact, case-sensitive and
                // untrimmed, so "ny" or " NY" do not match "NY". When nothing matches, an empty
                // string is returned.
                if (sqlstate.StateCode.Text == strState)
                {
                    return sqlstate.sqlnation.NationCode.Text;
                }
            }

            return "";
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find party type of a party code (Z=Nonpartisan for example)
        /// </summary>
        /// <param name="strPartyCode"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindPartyID_Code(string strPartyCode)
        {
            // GetPartyTypes is called first so that the party type table is loaded before the
            // scan. Returns the PartyTypeId of the first row whose code equals strPartyCode
            // exactly, or 0 when none matches, so 0 is the not-found value.
            GetPartyTypes();

            for (int intI = 0; intI < context.@global.sqlpartytype.dtable.Rows.Count; intI++)
            {
                context.@global.sqlpartytype.GetData(intI);
                if (this.sqlpartytype.PartyTypeCode.Text == strPartyCode)
                {
                    return this.sqlpartytype.PartyTypeId.Data;
                }
            }

            return 0;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find Name of a Party Code (Z=Nonpartisan for example)
        /// </summary>
        /// <param name="strPartyCode"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public string FindPartyName(string strPartyCode)
        {
            // Runs the same scan as FindPartyID_Code but returns the party type name. An empty
            // string is the not-found value.
            GetPartyTypes();

            for (int intI = 0; intI < context.@global.sqlpartytype.dtable.Rows.Count; intI++)
            {
                context.@global.sqlpartytype.GetData(intI);
                if (this.sqlpartytype.PartyTypeCode.Text == strPartyCode)
                {
                    return this.sqlpartytype.PartyType.Text;
                }
            }

            return "";
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// find the recurrence Name given an identifier.
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public string FindRecurrence(int intId)
        {
            string strResult = "";

            // Recurrence types are loaded only while the field is still null, so repeated calls
            // reuse the cached table.
            if (this.sqlrecurrencetype is null)
            {
                GetRecurrenceTypes();
            };

            for (int intI = 0; intI < this.sqlrecurrencetype.dtable.Rows.Count; intI++)
            {
                // Returns the trimmed DescriptionDefault of the first row whose RecurrenceTypeId
                // equals intId, or an empty string when no row does.
                this.sqlrecurrencetype.GetData(intI);
                if (this.sqlrecurrencetype.RecurrenceTypeId.Data == intId)
                {
                    strResult = this.sqlrecurrencetype.DescriptionDefault.Text.Trim();
                    break;
                }
            }

            return strResult;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the voter election type identifier.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindVoterElection(string strName)
        {
            int intN;

            // Resolves a voter election from either a number or a code and returns its
            // VoterElectionId, or -1 when the code is not found.
            var sqlvoterelection = this.context.@global.sqlvoterelection;

            strName = strName.ToLower();
            strName = strName.Trim();

            // A numeric input below 10000 is taken to be the ID already and is returned without
            // any lookup. Example: "42" returns 42, while "12345" passes the numeric test but not
            // the limit, so it is searched for as a code in the view.
            if (ExtCore.ExtCore_Util.IsNumeric(this.context, strName))
            {
                if (int.Parse(strName) < 10000)
                {
                    return int.Parse(strName);
                }
            }

            // The view is built once, on first use. Under context.UseQ it is keyed on
            // ElectionCode's GridColName; otherwise it is keyed on the fixed column name given
            // here.
            if (sqlvoterelection.dataview is null)
            {
                if (context.UseQ)
                {
                    sqlvoterelection.dataview = sqlvoterelection.CreateDataView("", sqlvoterelection.ElectionCode.GridColName);
                }
                else
                {
                    sqlvoterelection.dataview = sqlvoterelection.CreateDataView("", "CL009806");
                }
            }

            // A -1 from Find becomes the -1 result. Otherwise the row is read through the view and
            // its VoterElectionId is returned.
            intN = sqlvoterelection.dataview.Find(strName);
            if (intN == -1)
            {
                return -1;
            }

            sqlvoterelection.GetDataThruView(intN);
            return sqlvoterelection.VoterElectionId.Data;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Find the IMPORT VoterElectionId based on Name or Description
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public int FindVoterElectionTypes_ByHistTypeName(string strName)
        {
            int intN;

            // Maps a voter history election type, given either as a number or as a description, to
            // a VotedTypeId. A result of -1 means the description was not found.
            var sqlvoterelectiontype = this.context.@global.sqlvoterelectiontype;

            strName = strName.ToLower();
            strName = strName.Trim();

            // Any numeric input is returned as the ID with no range limit, unlike in
            // FindVoterElection. Each time this path is taken, a message with the source location
            // is written to the console.
            if (ExtCore.ExtCore_Util.IsNumeric(this.context, strName))
            {
                System.Console.WriteLine("Voter History Election Type is Numeric:" + ExtCore.ExtCore_Debug.GetSourceLoc("FindVoterElectionTypes_ByHistTypeName"));
                return int.Parse(strName);
            }

            // The description view is created on first use and kept on the table. Its key is
            // Description's GridColName under context.UseQ and its SqlColName otherwise.
            if (sqlvoterelectiontype.dataview is null)
            {
                if (context.UseQ)
                {
                    sqlvoterelectiontype.dataview = sqlvoterelectiontype.CreateDataView("", sqlvoterelectiontype.Description.GridColName);
                }
                else
                {
                    sqlvoterelectiontype.dataview = sqlvoterelectiontype.CreateDataView("", sqlvoterelectiontype.Description.SqlColName);
                }
            }

            // The lowercased, trimmed name is searched in that view. The result is a view
            // position, which is read back with GetDataThruView.
            intN = sqlvoterelectiontype.dataview.Find(strName);
            if (intN == -1)
            {
                return -1;
            }

            sqlvoterelectiontype.GetDataThruView(intN);
            return sqlvoterelectiontype.VotedTypeId.Data;
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Get the accoounts for a committee without clearing the individual account data.
        /// If no local copy of the Committee.Accounts table is available, reload from db
        /// </summary>
        /// <param name="strTemp"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Account GetAccounts(string strTemp)
        {

            // When accounts are already cached, only strOrder is replaced with strTemp. The rows
            // already held are returned as they are, with no new query.
            if (this.sqlaccount != null)
            {
                this.sqlaccount.strOrder = strTemp;
                return this.sqlaccount;
            }

            // On first load, the account table is joined to payee and to account type. All account
            // columns are selected, plus the payee CreditCard and the AccountType text, and the
            // order is set to strTemp before the single SqlLoad.
            this.sqlaccount = new TrlCore_SqlTable_Account(this.context);
            this.sqlaccount.Join_Payee();
            this.sqlaccount.Join_AccountType();
            this.sqlaccount.SelectAll();
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlpayee.CreditCard);
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlAccountType.AccountType);
            this.sqlaccount.strOrder = strTemp;
            this.sqlaccount.SqlLoad();
            return this.sqlaccount;

        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Get the accoounts for a committee.
        /// If no local copy of the Committee.Accounts table is available, reload from db
        /// </summary>
        /// <param name="flgClear"></param>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Account GetAccounts(bool flgClear)
        {
            // Passing true drops the cached table, so the parameterless GetAccounts reloads it
            // from the database with its fixed order. Passing false just returns the cached table.
            if (flgClear)
            {
                this.sqlaccount = null;
            }

            return GetAccounts();

        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Get the accoounts for a committee.
        /// If no local copy of the Committee.Accounts table is available, reload from db
        /// </summary>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Account GetAccounts()
        {
            // Returns the cached account table when one exists. Otherwise it builds the same
            // joined query as GetAccounts(string), using a fixed order column, and loads it once.
            if (this.sqlaccount != null)
            {
                return this.sqlaccount;
            }

            this.sqlaccount = new TrlCore_SqlTable_Account(this.context);
            this.sqlaccount.Join_Payee();
            this.sqlaccount.Join_AccountType();
            this.sqlaccount.SelectAll();
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlpayee.CreditCard);
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlAccountType.AccountType);
            this.sqlaccount.strOrder = "CL01137 ";
            this.sqlaccount.SqlLoad();
            return this.sqlaccount;
        }

        /// <summary>
        /// Always replaces the cached account table with a new, unloaded one and hands its select
        /// text to sqlgroupread, so the rows arrive through the group read rather than through
        /// SqlLoad. SetSqlSelect is called only after the joins, columns and order are set,
        /// matching GetAccounts().
        /// </summary>
        public void GetAccounts(ExtCore_SqlGroupRead sqlgroupread)
        {
            this.sqlaccount = new TrlCore_SqlTable_Account(this.context);
            this.sqlaccount.Join_Payee();
            this.sqlaccount.Join_AccountType();
            this.sqlaccount.SelectAll();
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlpayee.CreditCard);
            this.sqlaccount.SelectColumn(this.sqlaccount.sqlAccountType.AccountType);
            this.sqlaccount.strOrder = "CL01137 ";
            sqlgroupread.Read(this.sqlaccount, this.sqlaccount.SetSqlSelect());
        }

        /// <summary>
        /// Group-read form: always builds a new table with all columns and lets sqlgroupread fill
        /// it. The new table is stored in the field and also returned.
        /// </summary>
        public TrlCore_SqlTable_AccountTypeFEC GetAccountTypesFEC(ExtCore_SqlGroupRead sqlgroupread)
        {
            this.sqlaccounttypefec = new TrlCore_SqlTable_AccountTypeFEC(this.context);
            this.sqlaccounttypefec.SelectAll();
            sqlgroupread.Read(this.sqlaccounttypefec, this.sqlaccounttypefec.SetSqlSelect());
            return sqlaccounttypefec;
        }

        /// <summary>
        /// Passing true clears the cache so the parameterless overload reloads; passing false
        /// returns any cached table.
        /// </summary>
        public TrlCore_SqlTable_AccountTypeFEC GetAccountTypesFEC(bool flgClear)
        {
            if (flgClear)
            {
                this.sqlaccounttypefec = null;
            }
            return GetAccountTypesFEC();

        }

        /// <summary>
        /// Loads all account type rows once and returns the same instance on later calls until the
        /// cache is cleared.
        /// </summary>
        public TrlCore_SqlTable_AccountTypeFEC GetAccountTypesFEC()
        {
            if (this.sqlaccounttypefec != null)
            {
                return this.sqlaccounttypefec;
            }

            this.sqlaccounttypefec = new TrlCore_SqlTable_AccountTypeFEC(this.context);
            this.sqlaccounttypefec.SelectAll();
            this.sqlaccounttypefec.SqlLoad();
            return this.sqlaccounttypefec;
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the appointment categories for a committee.
        /// </summary>
        /// <param name="flgClear"></param>
        /// -------------------------------------------------------------------------------------------
        public void GetAppointmentCategories(bool flgClear)
        {
            // Passing true forces a reload by dropping the cached table first.
            if (flgClear)
            {
                this.sqlappointmentcategory = null;
            }

            GetAppointmentCategories();

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the appointment categories for a committee.
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetAppointmentCategories()
        {
            // Loads the appointment categories once, ordered by Name, into sqlappointmentcategory.
            // Nothing is returned, so callers read the field afterwards.
            if (this.sqlappointmentcategory != null)
            {
                return;
            }

            this.sqlappointmentcategory = new TrlCore_SqlTable_AppointmentCategory(this.context);
            this.sqlappointmentcategory.SelectAll();
            this.sqlappointmentcategory.SetOrder(this.sqlappointmentcategory.Name);
            this.sqlappointmentcategory.SqlLoad();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the appointment categories for a committee.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public void GetAppointmentCategories(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Replaces the cached table with one whose rows come from the group read. It uses the
            // same columns and Name order as the direct load.
            this.sqlappointmentcategory = new TrlCore_SqlTable_AppointmentCategory(this.context);
            this.sqlappointmentcategory.SelectAll();
            this.sqlappointmentcategory.SetOrder(this.sqlappointmentcategory.Name);
            sqlgroupread.Read(this.sqlappointmentcategory, this.sqlappointmentcategory.SetSqlSelect());
        }

        /// <summary>
        /// Builds, once, the list of AttributeIds whose FavorablesIndicator is true and caches it
        /// in AttributeList_Favorables. A list with no entries is still non-null, so an empty
        /// result is not queried again on later calls.
        /// </summary>
        public System.Collections.Generic.List<int> GetAttributeList_Favorables()
        {
            if (AttributeList_Favorables is null)
            {
                // Only the AttributeId column is selected, because the list holds nothing else.
                var sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(this.context);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
                sqlvoterattribute.Where(sqlvoterattribute.FavorablesIndicator, "=", true);
                sqlvoterattribute.SqlLoad();

                AttributeList_Favorables = new System.Collections.Generic.List<int>();

                // IDs are added in the order the rows were loaded. The same ID on two rows would
                // appear twice.
                for (int intI4 = 0; intI4 < sqlvoterattribute.dtable.Rows.Count; intI4++)
                {
                    sqlvoterattribute.GetData(intI4);
                    AttributeList_Favorables.Add(sqlvoterattribute.AttributeId.Data);
                }
            }

            // --------------------------------------------------------------------------
            // RETURN ResultS
            // --------------------------------------------------------------------------
            return AttributeList_Favorables;

        }

        /// <summary>
        /// Uses the same lazy build as GetAttributeList_Favorables, filtered on PetitionsSigned and
        /// cached in AttributeList_PetitionsSigned.
        /// </summary>
        public System.Collections.Generic.List<int> GetAttributeList_PetitionsSigned()
        {
            if (AttributeList_PetitionsSigned is null)
            {
                var sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(this.context);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
                sqlvoterattribute.Where(sqlvoterattribute.PetitionsSigned, "=", true);
                sqlvoterattribute.SqlLoad();

                AttributeList_PetitionsSigned = new System.Collections.Generic.List<int>();

                for (int intI4 = 0; intI4 < sqlvoterattribute.dtable.Rows.Count; intI4++)
                {
                    sqlvoterattribute.GetData(intI4);
                    AttributeList_PetitionsSigned.Add(sqlvoterattribute.AttributeId.Data);
                }
            }

            // --------------------------------------------------------------------------
            // RETURN ResultS
            // --------------------------------------------------------------------------
            return AttributeList_PetitionsSigned;

        }

        /// <summary>
        /// Uses the same lazy build again, filtered on TargetAudience and cached in
        /// AttributeList_Targeted. The three lists are independent, and each one queries only on
        /// its first call.
        /// </summary>
        public System.Collections.Generic.List<int> GetAttributeList_Targeted()
        {
            if (AttributeList_Targeted is null)
            {
                var sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(this.context);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
                sqlvoterattribute.Where(sqlvoterattribute.TargetAudience, "=", true);
                sqlvoterattribute.SqlLoad();

                AttributeList_Targeted = new System.Collections.Generic.List<int>();

                for (int intI4 = 0; intI4 < sqlvoterattribute.dtable.Rows.Count; intI4++)
                {
                    sqlvoterattribute.GetData(intI4);
                    AttributeList_Targeted.Add(sqlvoterattribute.AttributeId.Data);
                }
            }

            // --------------------------------------------------------------------------
            // RETURN ResultS
            // --------------------------------------------------------------------------
            return AttributeList_Targeted;

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all the candidates at once.
        /// </summary>
        /// <param name="flgClear"></param>
        /// -------------------------------------------------------------------------------------------
        public void GetCandidates(bool flgClear)
        {
            // Passing true discards the cached candidates, so the next line reloads them.
            if (flgClear)
            {
                this.sqlcandidate = null;
            }

            GetCandidates();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all the candidates at once.
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetCandidates()
        {
            // Loads all candidates once into sqlcandidate. Later calls return at once until the
            // cache is cleared.
            if (this.sqlcandidate != null)
            {
                return;
            }

            this.sqlcandidate = new TrlCore_SqlTable_Candidate(this.context);
            this.sqlcandidate.SelectAll();
            // Sorts by last, first and middle name, with CandidateXId last so that candidates with
            // identical names still come in a fixed order.
            this.sqlcandidate.SetOrder(this.sqlcandidate.LastName, this.sqlcandidate.FirstName, this.sqlcandidate.MiddleName, this.sqlcandidate.CandidateXId);
            this.sqlcandidate.SqlLoad();

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the candidates in a group read mode.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public void GetCandidates(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form with the same columns and sort as the direct load. It always
            // replaces sqlcandidate.
            this.sqlcandidate = new TrlCore_SqlTable_Candidate(this.context);
            this.sqlcandidate.SelectAll();
            this.sqlcandidate.SetOrder(this.sqlcandidate.LastName, this.sqlcandidate.FirstName, this.sqlcandidate.MiddleName, this.sqlcandidate.CandidateXId);
            sqlgroupread.Read(this.sqlcandidate, this.sqlcandidate.SetSqlSelect());
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all the committees at once.
        /// </summary>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Committee GetCommitteeFull(bool flgClear)
        {
            // Passing true drops the cached committee table, so GetCommitteeFull reloads it.
            if (flgClear)
            {
                this.sqlcommitteeFull = null;
            }

            return GetCommitteeFull();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all the committees at once.
        /// </summary>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Committee GetCommitteeFull()
        {
            // Loads every committee once, sorted by CommitteeName, into sqlcommitteeFull and
            // returns the same instance on later calls.
            if (this.sqlcommitteeFull != null)
            {
                return this.sqlcommitteeFull;
            }

            this.sqlcommitteeFull = new TrlCore_SqlTable_Committee(this.context, true);
            this.sqlcommitteeFull.SetOrder(this.sqlcommitteeFull.CommitteeName);
            this.sqlcommitteeFull.SqlLoad();
            return this.sqlcommitteeFull;
        }

        public string GetCommitteeLabel()
        {
            string GetCommitteeLabelRet = default;
            // Returns "Committee" in SqliteMode and CommitteeMode, and "Organization" in every
            // other application mode.
            if (context.@global.ApplMode == TrlCore_Enum.ApplMode.SqliteMode || context.@global.ApplMode == TrlCore_Enum.ApplMode.CommitteeMode)
            {
                GetCommitteeLabelRet = "Committee";
            }
            else
            {
                GetCommitteeLabelRet = "Organization";
            }

            return GetCommitteeLabelRet;
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get congressional districts.
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetCongressionalDistricts()
        {
            // Loads the districts once, joined to their state and sorted by state code and then by
            // CD. The state code and state name are added to all the district columns.
            if (this.sqlcongressionaldistrict != null)
            {
                return;
            }

            this.sqlcongressionaldistrict = new TrlCore_SqlTable_CongressionalDistrict(this.context, true);
            this.sqlcongressionaldistrict.Join_State();
            this.sqlcongressionaldistrict.SetOrder(this.sqlcongressionaldistrict.sqlstate.StateCode, this.sqlcongressionaldistrict.CD);
            this.sqlcongressionaldistrict.SelectAll();
            this.sqlcongressionaldistrict.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateCode);
            this.sqlcongressionaldistrict.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateName);
            this.sqlcongressionaldistrict.SqlLoad(null, true);

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get congressional districts with a group read.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public void GetCongressionalDistricts(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form: always rebuilds the table with the same join, columns and order,
            // and lets sqlgroupread fill it.
            this.sqlcongressionaldistrict = new TrlCore_SqlTable_CongressionalDistrict(this.context);
            this.sqlcongressionaldistrict.Join_State();
            this.sqlcongressionaldistrict.SetOrder(this.sqlcongressionaldistrict.sqlstate.StateCode, this.sqlcongressionaldistrict.CD);
            this.sqlcongressionaldistrict.SelectAll();
            this.sqlcongressionaldistrict.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateCode);
            this.sqlcongressionaldistrict.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateName);
            sqlgroupread.Read(this.sqlcongressionaldistrict, this.sqlcongressionaldistrict.SetSqlSelect());
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the financial contact frequency recommendations
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetContactFrequencies()
        {
            // Loads all contact frequency rows once; later calls reuse sqlcontactfrequency.
            if (this.sqlcontactfrequency != null)
            {
                return;
            }

            this.sqlcontactfrequency = new TrlCore_SqlTable_ContactFrequency(this.context);
            this.sqlcontactfrequency.SelectAll();
            this.sqlcontactfrequency.SqlLoad();
        }

        public void GetContactFrequencies(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form. Unlike the direct load, it sets an explicit order column before the
            // select text is built.
            this.sqlcontactfrequency = new TrlCore_SqlTable_ContactFrequency(this.context);
            this.sqlcontactfrequency.SelectAll();
            this.sqlcontactfrequency.strOrder = "CL047710";
            sqlgroupread.Read(this.sqlcontactfrequency, this.sqlcontactfrequency.SetSqlSelect());
        }

        public void GetContactFrequencies(bool flgClear)
        {
            // Passing true drops the cached table, so the parameterless form reloads it.
            if (flgClear)
            {
                this.sqlcontactfrequency = null;
            }

            GetContactFrequencies();
        }

        public void GetContactFrequencies(ExtCore_SqlConn sqlconn)
        {
            // Performs the same cached load, but runs the query on the given connection. If a
            // table is already cached, sqlconn is not used at all.
            if (this.sqlcontactfrequency != null)
            {
                return;
            }

            this.sqlcontactfrequency = new TrlCore_SqlTable_ContactFrequency(this.context);
            this.sqlcontactfrequency.SelectAll();
            this.sqlcontactfrequency.SqlLoad(sqlconn);
        }

        public decimal GetContributionLimit(TrlCore_SqlTable_Voter sqlvoter2)
        {
            // The logon committee is fetched first because both limits come from its record.
            this.GetLogonCommittee();

            // Contributor types fall into two limit groups. CNTR_FED, CNTR_STN_OTHER_G and
            // CNTR_NONPARTY use ContributionLimitIND, while CNTR_PAC, CNTR_COMMITTEE,
            // CNTR_STN_PARTY and CNTR_FED_PARTY use ContributionLimitPAC. Any other type id,
            // including one that is not in the enum, gets zero.
            switch (sqlvoter2.ContributorTypeId.Data)
            {
                case (int)TrlCore_Enum.CntrType.CNTR_FED:
                case (int)TrlCore_Enum.CntrType.CNTR_STN_OTHER_G:  // STATE/LOCAL/OTHER GROUP
                case (int)TrlCore_Enum.CntrType.CNTR_NONPARTY:  // NONPARTY
                    {
                        return sqlcommitteeLogon.ContributionLimitIND.Data;
                    }
                case (int)TrlCore_Enum.CntrType.CNTR_PAC:
                case (int)TrlCore_Enum.CntrType.CNTR_COMMITTEE:
                case (int)TrlCore_Enum.CntrType.CNTR_STN_PARTY:
                case (int)TrlCore_Enum.CntrType.CNTR_FED_PARTY:
                    {
                        return sqlcommitteeLogon.ContributionLimitPAC.Data;
                    }

                default:
                    {
                        return decimal.Zero;
                    }
            }
        }

        /// ---------------------------------------------------------------------------------------
        /// <summary>
        /// Get the corporation types.
        /// </summary>
        /// <returns></returns>
        /// ---------------------------------------------------------------------------------------
        public TrlCore_SqlTable_CorporationType GetCorporationTypes()
        {
            // Returns the cached table, or loads all corporation types once, sorted by
            // Description.
            if (this.sqlcorporationtype != null)
            {
                return this.sqlcorporationtype;
            }

            this.sqlcorporationtype = new TrlCore_SqlTable_CorporationType(this.context);
            this.sqlcorporationtype.SelectAll();
            this.sqlcorporationtype.SetOrder(this.sqlcorporationtype.Description);
            this.sqlcorporationtype.SqlLoad();
            return this.sqlcorporationtype;
        }

        public void GetCorporationTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form: always builds a new table with the same sort and passes its select
            // text to sqlgroupread.
            this.sqlcorporationtype = new TrlCore_SqlTable_CorporationType(this.context);
            this.sqlcorporationtype.SetOrder(this.sqlcorporationtype.Description);
            this.sqlcorporationtype.SelectAll();
            sqlgroupread.Read(this.sqlcorporationtype, this.sqlcorporationtype.SetSqlSelect());
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the developer applications.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public void GetDeveloperApplications(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Rebuilds sqldeveloperapplication, sorted by Description, and fills it through the
            // group read.
            this.sqldeveloperapplication = new ExtCore_SqlTable_DeveloperApplication(this.context);
            this.sqldeveloperapplication.SelectAll();
            this.sqldeveloperapplication.SetOrder(this.sqldeveloperapplication.Description);
            sqlgroupread.Read(this.sqldeveloperapplication, this.sqldeveloperapplication.SetSqlSelect());
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the duration units.
        /// </summary>
        /// <param name="flgClear"></param>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_DurationUnit GetDurationUnits(bool flgClear)
        {
            // Passing true clears the cached duration units so that they are reloaded.
            if (flgClear)
            {
                this.sqldurationunit = null;
            }

            return GetDurationUnits();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the duration units
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_DurationUnit GetDurationUnits()
        {
            // Loads the duration units once, sorted by Sequence, and returns the cached instance
            // afterwards.
            if (this.sqldurationunit != null)
            {
                return this.sqldurationunit;
            }

            this.sqldurationunit = new TrlCore_SqlTable_DurationUnit(this.context);
            this.sqldurationunit.SelectAll();
            this.sqldurationunit.SetOrder(this.sqldurationunit.Sequence);
            this.sqldurationunit.SqlLoad();
            return this.sqldurationunit;
        }

        /// <summary>
        /// Group-read form with the same Sequence order. It always replaces sqldurationunit.
        /// </summary>
        public void GetDurationUnits(ExtCore_SqlGroupRead sqlgroupread)
        {
            this.sqldurationunit = new TrlCore_SqlTable_DurationUnit(this.context);
            this.sqldurationunit.SelectAll();
            this.sqldurationunit.SetOrder(this.sqldurationunit.Sequence);
            sqlgroupread.Read(this.sqldurationunit, this.sqldurationunit.SetSqlSelect());
        }

        public string GetElectionLabel()
        {
            string GetElectionLabelRet = default;
            // Returns "Election" in SqliteMode and CommitteeMode and "Cycle" otherwise, using the
            // same mode test as GetCommitteeLabel.
            if (context.@global.ApplMode == TrlCore_Enum.ApplMode.SqliteMode || context.@global.ApplMode == TrlCore_Enum.ApplMode.CommitteeMode)
            {
                GetElectionLabelRet = "Election";
            }
            else
            {
                GetElectionLabelRet = "Cycle";
            }

            return GetElectionLabelRet;
        }

        /// <summary>
        /// Returns GetElectionLabel in lower case, for example "cycle" outside SqliteMode and
        /// CommitteeMode.
        /// </summary>
        public string GetElectionLabelLower()
        {
            return this.GetElectionLabel().ToLower();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the election name for a particular ID
        /// </summary>
        /// <param name="intElectionId"></param>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public string GetElectionName(int intElectionId)
        {
            // Reads the Elections array built by GetElections_CreateArray, where the index is the
            // ElectionId. IDs of zero or below, and IDs past the end of the array, give an empty
            // string. An ID inside the range with no election stored gives the array's unset
            // entry, which is null.
            if (intElectionId > 0 && intElectionId < this.Elections.Length)
            {
                return this.Elections[intElectionId];
            }

            return "";
        }

        public TrlCore_SqlTable_Election GetElections(ExtCore_SqlConn sqlconn)
        {
            // Returns the cached election table if one exists. Otherwise it loads the table on the
            // given connection, ordered by the fixed column, and rebuilds the Elections array so
            // that GetElectionName matches the new rows.
            if (this.sqlelection != null)
            {
                return this.sqlelection;
            }

            this.sqlelection = new TrlCore_SqlTable_Election(this.context, true);

            this.sqlelection.strOrder = "CL010652";
            this.sqlelection.SqlLoad(sqlconn, true);
            GetElections_CreateArray();
            return this.sqlelection;

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the elections at once.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Election GetElections(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form: the table is replaced and filled by sqlgroupread. The Elections
            // array is not rebuilt here, so it keeps whatever GetElections_CreateArray last
            // produced.
            this.sqlelection = new TrlCore_SqlTable_Election(this.context);
            this.sqlelection.SelectAll();
            this.sqlelection.strOrder = "CL010652";
            sqlgroupread.Read(this.sqlelection, this.sqlelection.SetSqlSelect());
            return this.sqlelection;

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all elections at once.
        /// </summary>
        /// <param name="flgClear"></param>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Election GetElections(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            // Passing true clears the cache, so GetElections(sqlconn) reloads on that connection
            // and rebuilds the array.
            if (flgClear)
            {
                this.sqlelection = null;
            }

            return GetElections(sqlconn);

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all elections at once.
        /// </summary>
        /// <param name="flgClear"></param>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Election GetElections(bool flgClear)
        {
            // Passing true clears the cache, so GetElections() reloads and rebuilds the array.
            if (flgClear)
            {
                this.sqlelection = null;
            }

            return GetElections();

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all elections at once.
        /// </summary>
        /// <returns></returns>
        /// -------------------------------------------------------------------------------------------
        public TrlCore_SqlTable_Election GetElections()
        {
            // Default-connection form of GetElections(sqlconn). It applies the same order, load
            // and array rebuild, and does so only when nothing is cached.
            if (this.sqlelection != null)
            {
                return this.sqlelection;
            }

            this.sqlelection = new TrlCore_SqlTable_Election(this.context, true);
            this.sqlelection.strOrder = "CL010652";
            this.sqlelection.SqlLoad(null, true);
            GetElections_CreateArray();
            return this.sqlelection;

        }

        /// <summary>
        /// Turns the loaded election rows into the Elections array, indexed directly by ElectionId.
        /// The first pass finds the largest ID and the second writes each name into its slot.
        /// Example: IDs 3 and 7 give an array of length 8, with names in slots 3 and 7 and null
        /// elsewhere; with no rows, the array has length 1.
        /// </summary>
        public void GetElections_CreateArray()
        {
            // SET UP ELECTIONS LIST
            int intI;
            int intMax = 0;

            for (intI = 0; intI < this.sqlelection.dtable.Rows.Count; intI++)
            {
                // Each row is set as drow before GetData() is called, so that the descriptors hold
                // that row's values.
                this.sqlelection.drow = this.sqlelection.dtable.Rows[intI];
                this.sqlelection.GetData();

                if (this.sqlelection.ElectionId.Data > intMax)
                {
                    intMax = this.sqlelection.ElectionId.Data;
                }
            }

            // The array is sized maxId + 1 so that the largest ID is a valid index. Because intMax
            // starts at 0, the array always has at least one slot.
            this.Elections = new string[intMax + 1];

            for (intI = 0; intI < this.sqlelection.dtable.Rows.Count; intI++)
            {
                this.sqlelection.drow = this.sqlelection.dtable.Rows[intI];
                this.sqlelection.GetData();

                // Names are stored untrimmed. If two rows share an ID, the later row's name wins.
                this.Elections[this.sqlelection.ElectionId.Data] = this.sqlelection.ElectionName.Text;
            }
        }

        /// <summary>
        /// Looks up an event name in the Events array, using the ID itself as the index.
        /// </summary>
        public string GetEvent(int intEventId)
        {
            return this.Events[intEventId];
        }

        /// <summary>
        /// All the GetEvents overloads forward to sqldatabasePrimary, which holds the events table
        /// that FindEvent searches. This overload passes the clear flag through.
        /// </summary>
        public TrlCore_SqlTable_Event GetEvents(bool flgClear)
        {
            return this.sqldatabasePrimary.GetEvents(flgClear);
        }

        public TrlCore_SqlTable_Event GetEvents()
        {
            return this.sqldatabasePrimary.GetEvents();
        }

        /// <summary>
        /// This connection-specific form is also forwarded unchanged, together with its clear flag.
        /// </summary>
        public TrlCore_SqlTable_Event GetEvents(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            return this.sqldatabasePrimary.GetEvents(sqlconn, flgClear);
        }

        public TrlCore_SqlTable_Event GetEvents(ExtCore_SqlConn sqlconn)
        {
            return this.sqldatabasePrimary.GetEvents(sqlconn);
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the expenditure types.
        /// </summary>
        /// <param name="flgClear"></param>
        /// -------------------------------------------------------------------------------------------
        public void GetExpenditureTypes(bool flgClear)
        {
            // Passing true drops the cached expenditure types, so the next line reloads them.
            if (flgClear)
            {
                this.sqlexpendituretype = null;
            }

            GetExpenditureTypes();

        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the expenditure types.
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetExpenditureTypes()
        {
            // Loads the expenditure types once. No SelectAll or order is set here, unlike in the
            // group-read form below.
            if (this.sqlexpendituretype != null)
            {
                return;
            }

            this.sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(this.context, true);
            this.sqlexpendituretype.SqlLoad();
        }

        public void GetExpenditureTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form: sets a fixed order column before the select text is built, and
            // always replaces sqlexpendituretype.
            this.sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(this.context, true);
            this.sqlexpendituretype.strOrder = "CL011038";
            sqlgroupread.Read(this.sqlexpendituretype, this.sqlexpendituretype.SetSqlSelect());
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the filing statuses without clearing local memory.
        /// </summary>
        /// -------------------------------------------------------------------------------------------
        public void GetFilingStatuses()
        {
            // Loads all filing statuses once; later calls reuse sqlfilingstatus.
            if (this.sqlfilingstatus != null)
            {
                return;
            }

            this.sqlfilingstatus = new TrlCore_SqlTable_FilingStatus(this.context);
            this.sqlfilingstatus.SelectAll();
            this.sqlfilingstatus.SqlLoad();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the filing statuses.
        /// </summary>
        /// <param name="flgClear"></param>
        /// -------------------------------------------------------------------------------------------
        public void GetFilingStatuses(bool flgClear)
        {
            // Passing true clears the cache to force the reload.
            if (flgClear)
            {
                this.sqlfilingstatus = null;
            }

            GetFilingStatuses();
        }

        /// -------------------------------------------------------------------------------------------
        /// <summary>
        /// Get the filing statuses.
        /// </summary>
        /// <param name="sqlgroupread"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        /// -------------------------------------------------------------------------------------------
        public void GetFilingStatuses(ExtCore_SqlGroupRead sqlgroupread)
        {
            // Group-read form with an explicit order column. It always replaces sqlfilingstatus.
            this.sqlfilingstatus = new TrlCore_SqlTable_FilingStatus(this.context);
            this.sqlfilingstatus.SelectAll();
            this.sqlfilingstatus.strOrder = "CL047211";
            sqlgroupread.Read(this.sqlfilingstatus, this.sqlfilingstatus.SetSqlSelect());
        }

    }
}
