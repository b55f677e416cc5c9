/*
 * Defines lazily built integer column descriptors for the voter SQL table, each exposed as a
 * property tagged [VirtualColumnDescriptor]. Every getter checks its private backing field and, on
 * the first read only, calls CreateDescInteger with the matching _ID_ and _CL_ fields, the column
 * name and a derivation source, then sets flags on the new object before caching it. The
 * derivation source is a GetDerivation method group, an inline lambda that builds a SQL subquery,
 * or a literal string written to Derivation. The backing fields and context are the shared state,
 * and descriptors that read context.global or context.globalLabel capture those values at first
 * access.
 */
using ExtCore;
using System;


namespace TrlCore
{

public partial class TrlCore_SqlTable_Voter :TrlCore_SqlTable
{

    //-------------------------------DESCRIPTORS_SPECIFIC


    //---------------AddressCountCurrent

    /// <summary>

    /// "Address Count - current" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressCountCurrent

    {

        // Lazy getter: the backing field starts null, so the first read builds the descriptor and
        // every later read returns that same cached object without calling CreateDescInteger
        // again.
        get

        {

            // A null field is the only sign that the descriptor has not been built yet, so nothing
            // else may set this field to null unless it wants the next read to rebuild it.
            if (_AddressCountCurrent == null)

            {

                // The derivation is passed as a method group, not invoked, so no SQL is derived
                // here; CreateDescInteger receives it as a delegate together with the same-suffix
                // _ID_ and _CL_ fields and a name string equal to the property name.
                _AddressCountCurrent = CreateDescInteger

                (

                    _ID_AddressCountCurrent,

                    _CL_AddressCountCurrent,

                    "AddressCountCurrent",

                    GetDerivation_AddressCountCurrent
                );

                // The flag is set inside the null branch, so it is applied once to the cached
                // object, and later reads skip this block and see whatever value the object holds
                // by then.
                _AddressCountCurrent.IsSummable = true;
            }

            // Returned on both paths, so callers always get the single cached instance for this
            // table object.
            return _AddressCountCurrent;
        }

    }


    //---------------AddressFlagCount_DefaultDisplay

    /// <summary>

    /// "Address Flag Count - Default Display" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_DefaultDisplay

    {

        // Same lazy pattern as AddressCountCurrent, but no flag is set afterwards, so IsSummable
        // and the other properties keep whatever CreateDescInteger gave the new object.
        get

        {

            // The check and the assignment below are separate steps, so two reads that both see
            // null would each run CreateDescInteger and the later assignment would be the one
            // kept.
            if (_AddressFlagCount_DefaultDisplay == null)

            {

                // The column name string and the GetDerivation method group share the
                // AddressFlagCount_DefaultDisplay suffix with the property and its _ID_ and _CL_
                // fields; renaming one means renaming all four.
                _AddressFlagCount_DefaultDisplay = CreateDescInteger

                (

                    _ID_AddressFlagCount_DefaultDisplay,

                    _CL_AddressFlagCount_DefaultDisplay,

                    "AddressFlagCount_DefaultDisplay",

                    GetDerivation_AddressFlagCount_DefaultDisplay
                );
            }

            return _AddressFlagCount_DefaultDisplay;
        }

    }


    //---------------AddressFlagCount_Former

    /// <summary>

    /// "Address Flag Count - Former" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_Former

    {

        // Follows the AddressFlagCount pattern: built once with its own GetDerivation method and
        // returned unchanged, with no flags set after construction.
        get

        {

            if (_AddressFlagCount_Former == null)

            {

                // The _ID_ and _CL_ arguments are the fields with the AddressFlagCount_Former
                // suffix; pairing them with another descriptor's derivation would mix two columns'
                // settings.
                _AddressFlagCount_Former = CreateDescInteger

                (

                    _ID_AddressFlagCount_Former,

                    _CL_AddressFlagCount_Former,

                    "AddressFlagCount_Former",

                    GetDerivation_AddressFlagCount_Former
                );
            }

            return _AddressFlagCount_Former;
        }

    }


    //---------------AddressFlagCount_Mailing

    /// <summary>

    /// "Address Flag Count - Mailing" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_Mailing

    {

        // Same AddressFlagCount pattern with the Mailing suffix; no flags are set after
        // CreateDescInteger returns.
        get

        {

            if (_AddressFlagCount_Mailing == null)

            {

                // Uses GetDerivation_AddressFlagCount_Mailing as its derivation source.
                _AddressFlagCount_Mailing = CreateDescInteger

                (

                    _ID_AddressFlagCount_Mailing,

                    _CL_AddressFlagCount_Mailing,

                    "AddressFlagCount_Mailing",

                    GetDerivation_AddressFlagCount_Mailing
                );
            }

            return _AddressFlagCount_Mailing;
        }

    }


    //---------------AddressFlagCount_MainHome

    /// <summary>

    /// "Address Flag Count - Main Home" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_MainHome

    {

        // Same AddressFlagCount pattern with the MainHome suffix; the object is cached in
        // _AddressFlagCount_MainHome.
        get

        {

            if (_AddressFlagCount_MainHome == null)

            {

                // Uses GetDerivation_AddressFlagCount_MainHome as its derivation source.
                _AddressFlagCount_MainHome = CreateDescInteger

                (

                    _ID_AddressFlagCount_MainHome,

                    _CL_AddressFlagCount_MainHome,

                    "AddressFlagCount_MainHome",

                    GetDerivation_AddressFlagCount_MainHome
                );
            }

            return _AddressFlagCount_MainHome;
        }

    }


    //---------------AddressFlagCount_MainWork

    /// <summary>

    /// "Address Flag Count - Main Work" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_MainWork

    {

        // Same AddressFlagCount pattern with the MainWork suffix.
        get

        {

            if (_AddressFlagCount_MainWork == null)

            {

                // Uses GetDerivation_AddressFlagCount_MainWork as its derivation source.
                _AddressFlagCount_MainWork = CreateDescInteger

                (

                    _ID_AddressFlagCount_MainWork,

                    _CL_AddressFlagCount_MainWork,

                    "AddressFlagCount_MainWork",

                    GetDerivation_AddressFlagCount_MainWork
                );
            }

            return _AddressFlagCount_MainWork;
        }

    }


    //---------------AddressFlagCount_OtherHome

    /// <summary>

    /// "Address Flag Count - Other Home" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_OtherHome

    {

        // Same AddressFlagCount pattern with the OtherHome suffix.
        get

        {

            if (_AddressFlagCount_OtherHome == null)

            {

                // Uses GetDerivation_AddressFlagCount_OtherHome as its derivation source.
                _AddressFlagCount_OtherHome = CreateDescInteger

                (

                    _ID_AddressFlagCount_OtherHome,

                    _CL_AddressFlagCount_OtherHome,

                    "AddressFlagCount_OtherHome",

                    GetDerivation_AddressFlagCount_OtherHome
                );
            }

            return _AddressFlagCount_OtherHome;
        }

    }


    //---------------AddressFlagCount_OtherWork

    /// <summary>

    /// "Address Flag Count - Other Work" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_OtherWork

    {

        // Same AddressFlagCount pattern with the OtherWork suffix.
        get

        {

            if (_AddressFlagCount_OtherWork == null)

            {

                // Uses GetDerivation_AddressFlagCount_OtherWork as its derivation source.
                _AddressFlagCount_OtherWork = CreateDescInteger

                (

                    _ID_AddressFlagCount_OtherWork,

                    _CL_AddressFlagCount_OtherWork,

                    "AddressFlagCount_OtherWork",

                    GetDerivation_AddressFlagCount_OtherWork
                );
            }

            return _AddressFlagCount_OtherWork;
        }

    }


    //---------------AddressFlagCount_Registration

    /// <summary>

    /// "Address Flag Count - Registration" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AddressFlagCount_Registration

    {

        // Same AddressFlagCount pattern with the Registration suffix, the last of the
        // AddressFlagCount group here.
        get

        {

            if (_AddressFlagCount_Registration == null)

            {

                // Uses GetDerivation_AddressFlagCount_Registration as its derivation source.
                _AddressFlagCount_Registration = CreateDescInteger

                (

                    _ID_AddressFlagCount_Registration,

                    _CL_AddressFlagCount_Registration,

                    "AddressFlagCount_Registration",

                    GetDerivation_AddressFlagCount_Registration
                );
            }

            return _AddressFlagCount_Registration;
        }

    }


    //---------------Age

    /// <summary>

    /// "Age" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger Age

    {

        // Built once like the others; Age differs from the rest of this group only in the
        // NullAllowed flag set after construction.
        get

        {

            if (_Age == null)

            {

                _Age = CreateDescInteger

                (

                    _ID_Age,

                    _CL_Age,

                    "Age",

                    GetDerivation_Age
                );

                // Age is the only descriptor in this group that sets NullAllowed to true; all the
                // others keep whatever NullAllowed value CreateDescInteger gives them.
                _Age.NullAllowed = true;
            }

            return _Age;
        }

    }


    //---------------AltEmailMessagesOpened

    /// <summary>

    /// "Alt Email Messages Opened" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AltEmailMessagesOpened

    {

        // Lazy getter for the alternate-address opened count; it is marked summable after
        // construction, like the other message count descriptors.
        get

        {

            if (_AltEmailMessagesOpened == null)

            {

                _AltEmailMessagesOpened = CreateDescInteger

                (

                    _ID_AltEmailMessagesOpened,

                    _CL_AltEmailMessagesOpened,

                    "AltEmailMessagesOpened",

                    GetDerivation_AltEmailMessagesOpened
                );

                // IsSummable is set on this object once, at first access; the cached object keeps
                // the flag for every later read.
                _AltEmailMessagesOpened.IsSummable = true;
            }

            return _AltEmailMessagesOpened;
        }

    }


    //---------------AltEmailMessagesSent

    /// <summary>

    /// "Alt Email Messages Sent" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AltEmailMessagesSent

    {

        // Same pattern as AltEmailMessagesOpened, using its own derivation method and backing
        // field.
        get

        {

            if (_AltEmailMessagesSent == null)

            {

                // Uses GetDerivation_AltEmailMessagesSent as its derivation source.
                _AltEmailMessagesSent = CreateDescInteger

                (

                    _ID_AltEmailMessagesSent,

                    _CL_AltEmailMessagesSent,

                    "AltEmailMessagesSent",

                    GetDerivation_AltEmailMessagesSent
                );

                _AltEmailMessagesSent.IsSummable = true;
            }

            return _AltEmailMessagesSent;
        }

    }


    //---------------AltEmailMessagesSentSinceLastOpen

    /// <summary>

    /// "Alt Email Messages Sent Since Last Open" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AltEmailMessagesSentSinceLastOpen

    {

        // Same lazy build-and-cache pattern; this property also has an empty setter, so an
        // assignment to it compiles but leaves _AltEmailMessagesSentSinceLastOpen and the
        // descriptor unchanged.
        get

        {

            if (_AltEmailMessagesSentSinceLastOpen == null)

            {

                // Uses GetDerivation_AltEmailMessagesSentSinceLastOpen as its derivation source.
                _AltEmailMessagesSentSinceLastOpen = CreateDescInteger

                (

                    _ID_AltEmailMessagesSentSinceLastOpen,

                    _CL_AltEmailMessagesSentSinceLastOpen,

                    "AltEmailMessagesSentSinceLastOpen",

                    GetDerivation_AltEmailMessagesSentSinceLastOpen
                );

                _AltEmailMessagesSentSinceLastOpen.IsSummable = true;
            }

            return _AltEmailMessagesSentSinceLastOpen;
        }

        set
        {

        }

    }


    //---------------AppointmentCount

    /// <summary>

    /// "Appointment Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger AppointmentCount

    {

        // Lazy getter for the appointment count column, marked summable once the object is built.
        get

        {

            if (_AppointmentCount == null)

            {

                // Uses GetDerivation_AppointmentCount as its derivation source.
                _AppointmentCount = CreateDescInteger

                (

                    _ID_AppointmentCount,

                    _CL_AppointmentCount,

                    "AppointmentCount",

                    GetDerivation_AppointmentCount
                );

                _AppointmentCount.IsSummable = true;
            }

            return _AppointmentCount;
        }

    }


    //---------------CentralContactId

    /// <summary>

    /// "Central Contact ID" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger CentralContactId

    {

        // No derivation method exists for this column; the three-argument CreateDescInteger
        // overload is used and the expression is supplied as text afterwards.
        get

        {

            if (_CentralContactId == null)

            {

                _CentralContactId = CreateDescInteger

                (

                    _ID_CentralContactId,

                    _CL_CentralContactId,

                    "CentralContactId"
                );

                // Derivation is set to the literal text "0", so this column's expression is the
                // constant zero rather than SQL produced by a method; a read of this descriptor
                // gives 0 for every row.
                _CentralContactId.Derivation = "0";
            }

            return _CentralContactId;
        }

    }


    //---------------ClientContactId

    /// <summary>

    /// "Client Contact ID" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ClientContactId

    {

        // Same shape as CentralContactId: three-argument creation followed by a literal
        // derivation.
        get

        {

            if (_ClientContactId == null)

            {

                _ClientContactId = CreateDescInteger

                (

                    _ID_ClientContactId,

                    _CL_ClientContactId,

                    "ClientContactId"
                );

                // As with CentralContactId, the derivation is the constant "0".
                _ClientContactId.Derivation = "0";
            }

            return _ClientContactId;
        }

    }


    //---------------ContactIdBarCode

    /// <summary>

    /// "Voter model Id - BarCode" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContactIdBarCode

    {

        // The derivation comes from GetDerivation_VoterIdBarCode, whose name differs from the
        // property name; a rename must keep the two matched by hand.
        get

        {

            if (_ContactIdBarCode == null)

            {

                _ContactIdBarCode = CreateDescInteger

                (

                    _ID_ContactIdBarCode,

                    _CL_ContactIdBarCode,

                    "ContactIdBarCode",

                    GetDerivation_VoterIdBarCode
                );

                // The label is built by plain concatenation with no separator; for a VoterTitle of
                // "Member" it reads "MemberId_BarCode". It is read from context.global only at
                // first access, so a later change to VoterTitle does not reach the cached label.
                _ContactIdBarCode.DisplayLabel = context.global.VoterTitle + "Id_BarCode";
            }

            return _ContactIdBarCode;
        }

    }


    //---------------ContributionCount

    /// <summary>

    /// "Contribution Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCount

    {

        // Lazy getter for the main contribution count, the one descriptor in this group that sets
        // three flags after construction.
        get

        {

            if (_ContributionCount == null)

            {

                _ContributionCount = CreateDescInteger

                (

                    _ID_ContributionCount,

                    _CL_ContributionCount,

                    "ContributionCount",

                    GetDerivation_ContributionCount
                );

                // SecurityRequired_Contribution is set on every ContributionCount descriptor in
                // this group, from ContributionCount through ContributionCountUser02.
                _ContributionCount.SecurityRequired_Contribution = true;

                _ContributionCount.IsSummable = true;
                // ContributionCount is the only descriptor in this group that sets
                // SupportsUserFilter.
                _ContributionCount.SupportsUserFilter = true;
            }

            return _ContributionCount;
        }

    }


    //---------------ContributionCountAll

    /// <summary>

    /// "Contribution Count - all" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountAll

    {

        // Same contribution pattern: built with its own derivation method, then marked with
        // SecurityRequired_Contribution and IsSummable.
        get

        {

            if (_ContributionCountAll == null)

            {

                // Uses GetDerivation_ContributionCountAll as its derivation source.
                _ContributionCountAll = CreateDescInteger

                (

                    _ID_ContributionCountAll,

                    _CL_ContributionCountAll,

                    "ContributionCountAll",

                    GetDerivation_ContributionCountAll
                );

                _ContributionCountAll.SecurityRequired_Contribution = true;

                _ContributionCountAll.IsSummable = true;
            }

            return _ContributionCountAll;
        }

    }


    //---------------ContributionCountBundlerAll

    /// <summary>

    /// "Contribution Count - Bundler, all" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountBundlerAll

    {

        // Same contribution pattern for the bundler count, with the same two flags.
        get

        {

            if (_ContributionCountBundlerAll == null)

            {

                // Uses GetDerivation_ContributionCountBundlerAll as its derivation source.
                _ContributionCountBundlerAll = CreateDescInteger

                (

                    _ID_ContributionCountBundlerAll,

                    _CL_ContributionCountBundlerAll,

                    "ContributionCountBundlerAll",

                    GetDerivation_ContributionCountBundlerAll
                );

                _ContributionCountBundlerAll.SecurityRequired_Contribution = true;

                _ContributionCountBundlerAll.IsSummable = true;
            }

            return _ContributionCountBundlerAll;
        }

    }


    //---------------ContributionCountCurrentElection

    /// <summary>

    /// "Contribution Count - current election" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountCurrentElection

    {

        // Same contribution pattern for the current-election count.
        get

        {

            if (_ContributionCountCurrentElection == null)

            {

                // Uses GetDerivation_ContributionCountCurrentElection as its derivation source.
                _ContributionCountCurrentElection = CreateDescInteger

                (

                    _ID_ContributionCountCurrentElection,

                    _CL_ContributionCountCurrentElection,

                    "ContributionCountCurrentElection",

                    GetDerivation_ContributionCountCurrentElection
                );

                _ContributionCountCurrentElection.SecurityRequired_Contribution = true;

                _ContributionCountCurrentElection.IsSummable = true;
            }

            return _ContributionCountCurrentElection;
        }

    }


    //---------------ContributionCountCustom01

    /// <summary>

    /// "Contribution Count - Custom 01" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountCustom01

    {

        // Contribution count for the first custom derivation; unlike the fixed contribution
        // columns, its display label follows the configured custom label when one is available.
        get

        {

            if (_ContributionCountCustom01 == null)

            {

                _ContributionCountCustom01 = CreateDescInteger

                (

                    _ID_ContributionCountCustom01,

                    _CL_ContributionCountCustom01,

                    "ContributionCountCustom01",

                    GetDerivation_ContributionCountCustom01
                );

                // When context.globalLabel is null, DisplayLabel is not assigned here, so the
                // descriptor keeps the label it got from CreateDescInteger; because of caching, a
                // globalLabel set after the first read is never picked up.
                if(context.globalLabel != null)
                {

                    // Concatenated with no separator: a custom label of "Region" gives
                    // "ContributionCountRegion". Only globalLabel is null-checked;
                    // Voter_DerivationCustom01 is dereferenced directly.
                    _ContributionCountCustom01.DisplayLabel = "ContributionCount" + context.globalLabel.Voter_DerivationCustom01.Label;
                }

                _ContributionCountCustom01.SecurityRequired_Contribution = true;

                _ContributionCountCustom01.IsSummable = true;
            }

            return _ContributionCountCustom01;
        }

    }


    //---------------ContributionCountCustom02

    /// <summary>

    /// "Contribution Count - Custom 02" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountCustom02

    {

        // Same as ContributionCountCustom01 but tied to the second custom derivation and its
        // label.
        get

        {

            if (_ContributionCountCustom02 == null)

            {

                _ContributionCountCustom02 = CreateDescInteger

                (

                    _ID_ContributionCountCustom02,

                    _CL_ContributionCountCustom02,

                    "ContributionCountCustom02",

                    GetDerivation_ContributionCountCustom02
                );

                // Same rule as Custom01: DisplayLabel is assigned only when context.globalLabel is
                // non-null at first access.
                if(context.globalLabel != null)
                {

                    // Reads Voter_DerivationCustom02.Label, so the label tracks the second custom
                    // derivation, for example "ContributionCount" plus "Zone" gives
                    // "ContributionCountZone".
                    _ContributionCountCustom02.DisplayLabel = "ContributionCount" + context.globalLabel.Voter_DerivationCustom02.Label;
                }

                _ContributionCountCustom02.SecurityRequired_Contribution = true;

                _ContributionCountCustom02.IsSummable = true;
            }

            return _ContributionCountCustom02;
        }

    }


    //---------------ContributionCountCustom03

    /// <summary>

    /// "Contribution Count - Custom 03" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountCustom03

    {

        // Same as the other custom contribution counts, tied to the third custom derivation.
        get

        {

            if (_ContributionCountCustom03 == null)

            {

                _ContributionCountCustom03 = CreateDescInteger

                (

                    _ID_ContributionCountCustom03,

                    _CL_ContributionCountCustom03,

                    "ContributionCountCustom03",

                    GetDerivation_ContributionCountCustom03
                );

                // Same rule: DisplayLabel is assigned only when context.globalLabel is non-null at
                // first access.
                if(context.globalLabel != null)
                {

                    // Uses Voter_DerivationCustom03.Label with the same "ContributionCount" prefix
                    // and no separator.
                    _ContributionCountCustom03.DisplayLabel = "ContributionCount" + context.globalLabel.Voter_DerivationCustom03.Label;
                }

                _ContributionCountCustom03.SecurityRequired_Contribution = true;

                _ContributionCountCustom03.IsSummable = true;
            }

            return _ContributionCountCustom03;
        }

    }


    //---------------ContributionCountDateRange

    /// <summary>

    /// "Contribution Count - date range" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountDateRange

    {

        // Same contribution pattern for the date-range count; any range it uses comes from
        // GetDerivation_ContributionCountDateRange, not from this getter.
        get

        {

            if (_ContributionCountDateRange == null)

            {

                // Uses GetDerivation_ContributionCountDateRange as its derivation source.
                _ContributionCountDateRange = CreateDescInteger

                (

                    _ID_ContributionCountDateRange,

                    _CL_ContributionCountDateRange,

                    "ContributionCountDateRange",

                    GetDerivation_ContributionCountDateRange
                );

                _ContributionCountDateRange.SecurityRequired_Contribution = true;

                _ContributionCountDateRange.IsSummable = true;
            }

            return _ContributionCountDateRange;
        }

    }


    //---------------ContributionCountForeign

    /// <summary>

    /// "Contribution Count - foreign" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountForeign

    {

        // Same contribution pattern for the foreign count.
        get

        {

            if (_ContributionCountForeign == null)

            {

                // Uses GetDerivation_ContributionCountForeign as its derivation source.
                _ContributionCountForeign = CreateDescInteger

                (

                    _ID_ContributionCountForeign,

                    _CL_ContributionCountForeign,

                    "ContributionCountForeign",

                    GetDerivation_ContributionCountForeign
                );

                _ContributionCountForeign.SecurityRequired_Contribution = true;

                _ContributionCountForeign.IsSummable = true;
            }

            return _ContributionCountForeign;
        }

    }


    //---------------ContributionCountFriendAll

    /// <summary>

    /// "Contribution Count - Friend, all" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountFriendAll

    {

        // Same contribution pattern for the friend count.
        get

        {

            if (_ContributionCountFriendAll == null)

            {

                // Uses GetDerivation_ContributionCountFriendAll as its derivation source.
                _ContributionCountFriendAll = CreateDescInteger

                (

                    _ID_ContributionCountFriendAll,

                    _CL_ContributionCountFriendAll,

                    "ContributionCountFriendAll",

                    GetDerivation_ContributionCountFriendAll
                );

                _ContributionCountFriendAll.SecurityRequired_Contribution = true;

                _ContributionCountFriendAll.IsSummable = true;
            }

            return _ContributionCountFriendAll;
        }

    }


    //---------------ContributionCountNextElection

    /// <summary>

    /// "Contribution Count - next election" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountNextElection

    {

        // Same contribution pattern for the next-election count.
        get

        {

            if (_ContributionCountNextElection == null)

            {

                // Uses GetDerivation_ContributionCountNextElection as its derivation source.
                _ContributionCountNextElection = CreateDescInteger

                (

                    _ID_ContributionCountNextElection,

                    _CL_ContributionCountNextElection,

                    "ContributionCountNextElection",

                    GetDerivation_ContributionCountNextElection
                );

                _ContributionCountNextElection.SecurityRequired_Contribution = true;

                _ContributionCountNextElection.IsSummable = true;
            }

            return _ContributionCountNextElection;
        }

    }


    //---------------ContributionCountPreviousElection

    /// <summary>

    /// "Contribution Count - previous election" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountPreviousElection

    {

        // Same contribution pattern for the previous-election count.
        get

        {

            if (_ContributionCountPreviousElection == null)

            {

                // Uses GetDerivation_ContributionCountPreviousElection as its derivation source.
                _ContributionCountPreviousElection = CreateDescInteger

                (

                    _ID_ContributionCountPreviousElection,

                    _CL_ContributionCountPreviousElection,

                    "ContributionCountPreviousElection",

                    GetDerivation_ContributionCountPreviousElection
                );

                _ContributionCountPreviousElection.SecurityRequired_Contribution = true;

                _ContributionCountPreviousElection.IsSummable = true;
            }

            return _ContributionCountPreviousElection;
        }

    }


    //---------------ContributionCountUser01

    /// <summary>

    /// "Contribution Count - User 01" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountUser01

    {

        // User contribution count; it differs from the other contribution counts only by the extra
        // argument passed to CreateDescInteger.
        get

        {

            if (_ContributionCountUser01 == null)

            {

                // ContributionCountUser01 and ContributionCountUser02 are the only descriptors
                // here that pass a fifth argument, true, after the derivation method group, so
                // they select a different CreateDescInteger overload from the rest.
                _ContributionCountUser01 = CreateDescInteger

                (

                    _ID_ContributionCountUser01,

                    _CL_ContributionCountUser01,

                    "ContributionCountUser01",

                    GetDerivation_ContributionCountUser01,

                    true
                );

                _ContributionCountUser01.SecurityRequired_Contribution = true;

                _ContributionCountUser01.IsSummable = true;
            }

            return _ContributionCountUser01;
        }

    }


    //---------------ContributionCountUser02

    /// <summary>

    /// "Contribution Count - User 02" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger ContributionCountUser02

    {

        // Same as ContributionCountUser01, including the trailing true argument, for the second
        // user count.
        get

        {

            if (_ContributionCountUser02 == null)

            {

                // The trailing true matches the ContributionCountUser01 call, so both user counts
                // are created the same way.
                _ContributionCountUser02 = CreateDescInteger

                (

                    _ID_ContributionCountUser02,

                    _CL_ContributionCountUser02,

                    "ContributionCountUser02",

                    GetDerivation_ContributionCountUser02,

                    true
                );

                _ContributionCountUser02.SecurityRequired_Contribution = true;

                _ContributionCountUser02.IsSummable = true;
            }

            return _ContributionCountUser02;
        }

    }


    //---------------Count

    /// <summary>

    /// "Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger Count

    {

        // Row count column; like CentralContactId it uses the three-argument creation and sets its
        // expression as text.
        get

        {

            if (_Count == null)

            {

                _Count = CreateDescInteger

                (

                    _ID_Count,

                    _CL_Count,

                    "Count"
                );

                // The derivation is the SQL aggregate COUNT (*), which counts rows in whatever
                // grouping the surrounding query applies rather than reading a value from each
                // row.
                _Count.Derivation = "COUNT (*)";
                // In standard SQL an aggregate cannot sit in one select list beside plain
                // ungrouped columns, and this flag is set on the one aggregate-text descriptor
                // here so that select-all handling can leave it out.
                _Count.SkipWhenSelectingAll = true;

                // IsSummable is set as well, so grouped counts from this column are marked as
                // adding up like the other summable counts.
                _Count.IsSummable = true;
            }

            return _Count;
        }

    }


    //---------------DeDupeCount

    /// <summary>

    /// "De-Dupe Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger DeDupeCount

    {

        // The DeDupeCount property takes its derivation from GetDerivation_FuzzyDupeCount; the
        // method and property names differ, so search for both when changing either.
        get

        {

            if (_DeDupeCount == null)

            {

                // Uses GetDerivation_FuzzyDupeCount as its derivation source, then is marked
                // summable.
                _DeDupeCount = CreateDescInteger

                (

                    _ID_DeDupeCount,

                    _CL_DeDupeCount,

                    "DeDupeCount",

                    GetDerivation_FuzzyDupeCount
                );

                _DeDupeCount.IsSummable = true;
            }

            return _DeDupeCount;
        }

    }


    //---------------EmailMessagesOpened

    /// <summary>

    /// "Email Messages Opened" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger EmailMessagesOpened

    {

        // Same summable message-count pattern as the Alt email descriptors, for the main email.
        get

        {

            if (_EmailMessagesOpened == null)

            {

                // Uses GetDerivation_EmailMessagesOpened as its derivation source.
                _EmailMessagesOpened = CreateDescInteger

                (

                    _ID_EmailMessagesOpened,

                    _CL_EmailMessagesOpened,

                    "EmailMessagesOpened",

                    GetDerivation_EmailMessagesOpened
                );

                _EmailMessagesOpened.IsSummable = true;
            }

            return _EmailMessagesOpened;
        }

    }


    //---------------EmailMessagesSent

    /// <summary>

    /// "Email Messages Sent" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger EmailMessagesSent

    {

        // Same summable message-count pattern for sent messages.
        get

        {

            if (_EmailMessagesSent == null)

            {

                // Uses GetDerivation_EmailMessagesSent as its derivation source.
                _EmailMessagesSent = CreateDescInteger

                (

                    _ID_EmailMessagesSent,

                    _CL_EmailMessagesSent,

                    "EmailMessagesSent",

                    GetDerivation_EmailMessagesSent
                );

                _EmailMessagesSent.IsSummable = true;
            }

            return _EmailMessagesSent;
        }

    }


    //---------------EmailMessagesSentSinceLastOpen

    /// <summary>

    /// "Email Messages Sent Since Last Open" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger EmailMessagesSentSinceLastOpen

    {

        // Same summable pattern; unlike AltEmailMessagesSentSinceLastOpen, this property has no
        // setter.
        get

        {

            if (_EmailMessagesSentSinceLastOpen == null)

            {

                // Uses GetDerivation_EmailMessagesSentSinceLastOpen as its derivation source.
                _EmailMessagesSentSinceLastOpen = CreateDescInteger

                (

                    _ID_EmailMessagesSentSinceLastOpen,

                    _CL_EmailMessagesSentSinceLastOpen,

                    "EmailMessagesSentSinceLastOpen",

                    GetDerivation_EmailMessagesSentSinceLastOpen
                );

                _EmailMessagesSentSinceLastOpen.IsSummable = true;
            }

            return _EmailMessagesSentSinceLastOpen;
        }

    }


    //---------------LawnSignCount

    /// <summary>

    /// "Lawn Sign Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger LawnSignCount

    {

        // Lazy getter for the lawn sign count, marked summable after construction.
        get

        {

            if (_LawnSignCount == null)

            {

                // Uses GetDerivation_LawnSignCount as its derivation source.
                _LawnSignCount = CreateDescInteger

                (

                    _ID_LawnSignCount,

                    _CL_LawnSignCount,

                    "LawnSignCount",

                    GetDerivation_LawnSignCount
                );

                _LawnSignCount.IsSummable = true;
            }

            return _LawnSignCount;
        }

    }


    //---------------DonorSearchDataCount

    /// <summary>

    /// "Donor Search Data Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger DonorSearchDataCount

    {

        // The only descriptor here whose derivation is written inline. The lambda returns a
        // parenthesised correlated subquery that counts donor search rows whose ContactId relates
        // to this table's ContactId column.
        get

        {

            if (_DonorSearchDataCount == null)

            {

                // The lambda is stored, not run, here; each run builds a new DonorSearchData table
                // object, so no SQL text is shared between runs.
                _DonorSearchDataCount = CreateDescInteger

                (

                    _ID_DonorSearchDataCount,

                    _CL_DonorSearchDataCount,

                    "DonorSearchDataCount",

                    ()=>

                    {

                        // Holds the relation text first, then is overwritten with the full
                        // subquery.
                        string o_SqlString;

                        // A separate table object for the counted table, used only inside this
                        // lambda.
                        TrlCore_SqlTable_DonorSearchData o_SqlTable_DonorSearchData;

                        // Built with the same context as this voter table so that its SQL comes
                        // from the same settings.
                        o_SqlTable_DonorSearchData                  =new TrlCore_SqlTable_DonorSearchData(context);

                        // The alias is set before any SQL is produced, so the FROM clause and the
                        // relation below both use it and the inner table stays distinct from the
                        // outer one.
                        o_SqlTable_DonorSearchData.TableNameAs      ="TB054099";


                        // The relation links the donor table's ContactId descriptor to this
                        // table's ContactId.SqlColName with "=", so each outer row counts only its
                        // own donor rows; the trailing false is passed through to
                        // StringFromRelation unchanged.
                        o_SqlString =StringFromRelation

                        (

                            context,

                            o_SqlTable_DonorSearchData.ContactId,

                            "=",

                            ContactId.SqlColName,

                            false

                        );

                        // If the relation text were "A = B" and the FROM clause "FROM T", the
                        // result would be "(SELECT COUNT (*) FROM T WHERE A = B)". The outer
                        // parentheses let it stand as one scalar value in a select list.
                        o_SqlString = "(SELECT COUNT (*) " + o_SqlTable_DonorSearchData.GetSql_FromClause() + " WHERE " + o_SqlString + ")";

                        // Returns only the subquery text; no database call happens in the lambda.
                        return o_SqlString;
                    }
                );
            }

            return _DonorSearchDataCount;
        }

    }


    //---------------LogCount

    /// <summary>

    /// "Log Count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger LogCount

    {

        // Lazy getter for the log count, marked summable after construction.
        get

        {

            if (_LogCount == null)

            {

                // Uses GetDerivation_LogCount as its derivation source.
                _LogCount = CreateDescInteger

                (

                    _ID_LogCount,

                    _CL_LogCount,

                    "LogCount",

                    GetDerivation_LogCount
                );

                _LogCount.IsSummable = true;
            }

            return _LogCount;
        }

    }


    //---------------MembershipProductId

    /// <summary>

    /// "Membership Product ID" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger MembershipProductId

    {

        // Built with GetDerivation_MembershipProductID and no flags afterwards; the method name
        // ends in "ID" while the property ends in "Id".
        get

        {

            if (_MembershipProductId == null)

            {

                // The derivation method group's casing differs from the property name, so a search
                // on one spelling misses the other.
                _MembershipProductId = CreateDescInteger

                (

                    _ID_MembershipProductId,

                    _CL_MembershipProductId,

                    "MembershipProductId",

                    GetDerivation_MembershipProductID
                );
            }

            return _MembershipProductId;
        }

    }


    //---------------MonContributions_Count

    /// <summary>

    /// "Monetary contributions count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger MonContributions_Count

    {

        // Takes its derivation from GetDer_MonetaryContributions_count, which follows a different
        // naming scheme from the GetDerivation_ methods; no flags are set afterwards.
        get

        {

            if (_MonContributions_Count == null)

            {

                // Uses GetDer_MonetaryContributions_count as its derivation source.
                _MonContributions_Count = CreateDescInteger

                (

                    _ID_MonContributions_Count,

                    _CL_MonContributions_Count,

                    "MonContributions_Count",

                    GetDer_MonetaryContributions_count
                );
            }

            return _MonContributions_Count;
        }

    }


    //---------------NonMonContributions_Count

    /// <summary>

    /// "Non-Monetary contributions count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger NonMonContributions_Count

    {

        // The non-monetary counterpart of MonContributions_Count, built the same way from
        // GetDer_NonMonetaryContributions_count.
        get

        {

            if (_NonMonContributions_Count == null)

            {

                // Uses GetDer_NonMonetaryContributions_count as its derivation source.
                _NonMonContributions_Count = CreateDescInteger

                (

                    _ID_NonMonContributions_Count,

                    _CL_NonMonContributions_Count,

                    "NonMonContributions_Count",

                    GetDer_NonMonetaryContributions_count
                );
            }

            return _NonMonContributions_Count;
        }

    }


    //---------------RandomNumber

    /// <summary>

    /// "Random number" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RandomNumber

    {

        // The random number column is cached like the others, so later reads return this same
        // descriptor object. Any randomness comes from the text produced by
        // GetDerivation_RandomNumber, not from this getter.
        get

        {

            if (_RandomNumber == null)

            {

                // Uses GetDerivation_RandomNumber as its derivation source.
                _RandomNumber = CreateDescInteger

                (

                    _ID_RandomNumber,

                    _CL_RandomNumber,

                    "RandomNumber",

                    GetDerivation_RandomNumber
                );
            }

            return _RandomNumber;
        }

    }


    //---------------RecordCount_Address

    /// <summary>

    /// "Address - record count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RecordCount_Address

    {

        // First of the RecordCount descriptors; each is built from its own derivation method with
        // no flags afterwards, unless it is license-database only.
        get

        {

            if (_RecordCount_Address == null)

            {

                // Uses GetDerivation_RecordCount_Address as its derivation source.
                _RecordCount_Address = CreateDescInteger

                (

                    _ID_RecordCount_Address,

                    _CL_RecordCount_Address,

                    "RecordCount_Address",

                    GetDerivation_RecordCount_Address
                );
            }

            return _RecordCount_Address;
        }

    }


    //---------------RecordCount_AttributeAssignment

    /// <summary>

    /// "Attribute assignment - record count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RecordCount_AttributeAssignment

    {

        // Same RecordCount pattern for attribute assignments.
        get

        {

            if (_RecordCount_AttributeAssignment == null)

            {

                // Uses GetDerivation_RecordCount_AttributeAssignment as its derivation source.
                _RecordCount_AttributeAssignment = CreateDescInteger

                (

                    _ID_RecordCount_AttributeAssignment,

                    _CL_RecordCount_AttributeAssignment,

                    "RecordCount_AttributeAssignment",

                    GetDerivation_RecordCount_AttributeAssignment
                );
            }

            return _RecordCount_AttributeAssignment;
        }

    }


    //---------------RecordCount_ClientSession

    /// <summary>

    /// "Client transaction - record count" descriptor.

    /// </summary>

    [LicenseDatabaseOnly]
    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RecordCount_ClientSession

    {

        // Tagged with both [LicenseDatabaseOnly] and [VirtualColumnDescriptor]; the restriction is
        // also written onto the descriptor object after it is built.
        get

        {

            if (_RecordCount_ClientSession == null)

            {

                _RecordCount_ClientSession = CreateDescInteger

                (

                    _ID_RecordCount_ClientSession,

                    _CL_RecordCount_ClientSession,

                    "RecordCount_ClientSession",

                    GetDerivation_RecordCount_ClientSession
                );

                // The attribute above marks the property, and this flag marks the descriptor
                // object that callers receive, so code holding only the object still sees the
                // restriction.
                _RecordCount_ClientSession.LicenseDatabaseOnly = true;
            }

            return _RecordCount_ClientSession;
        }

    }


    //---------------RecordCount_CompletedDemo

    /// <summary>

    /// "Completed Demos - record count" descriptor.

    /// </summary>

    [LicenseDatabaseOnly]
    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RecordCount_CompletedDemo

    {

        // Same license-database-only pattern as RecordCount_ClientSession.
        get

        {

            if (_RecordCount_CompletedDemo == null)

            {

                _RecordCount_CompletedDemo = CreateDescInteger

                (

                    _ID_RecordCount_CompletedDemo,

                    _CL_RecordCount_CompletedDemo,

                    "RecordCount_CompletedDemo",

                    GetDerivation_RecordCount_CompletedDemo
                );

                // Same as RecordCount_ClientSession: the attribute's restriction is mirrored on
                // the cached descriptor object.
                _RecordCount_CompletedDemo.LicenseDatabaseOnly = true;
            }

            return _RecordCount_CompletedDemo;
        }

    }


    //---------------RecordCount_Contribution

    /// <summary>

    /// "Contribution - record count" descriptor.

    /// </summary>

    [VirtualColumnDescriptor]

        public ExtCore_DescInteger RecordCount_Contribution

    {

        // Same RecordCount pattern for contributions; this getter sets no flags after
        // construction.
        get

        {

            if (_RecordCount_Contribution == null)

            {

                // Uses GetDerivation_RecordCount_Contribution as its derivation source.
                _RecordCount_Contribution = CreateDescInteger

                (

                    _ID_RecordCount_Contribution,

                    _CL_RecordCount_Contribution,

                    "RecordCount_Contribution",

                    GetDerivation_RecordCount_Contribution
                );
            }

            // The last descriptor in this group, returned from its cache like the rest.
            return _RecordCount_Contribution;
        }

    }


    //-------------------------------DESCRIPTORS_SPECIFIC
}
}
