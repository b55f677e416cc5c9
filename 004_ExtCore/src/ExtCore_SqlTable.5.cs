/*
 * Builds a table's column descriptors and the reflection-based lists that describe them. The
 * Create* factory overloads each construct a descriptor with the table's context. When the id
 * argument is 0, they take the id from the shared NextDynamicColumnId counter. They pass the
 * object to CreateDesc and set extra flags before or after that call. CreateDescriptorInfoList
 * scans the table's descriptor properties and backing fields under ReflectionLock and validates
 * each one. It then publishes DescriptorInfoList and VirtualDescriptorInfoList and sets
 * StaticData.BackfillCompleted. Alternatively, CreateDescriptorInfoListStatic builds the lists
 * without an instance, and CreateDescriptorInfoListStatic_Backfill later fills in ids and names
 * from a live instance.
 */
namespace ExtCore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Base class that all custom SQL tables derive from.
/// </summary>
public abstract partial class ExtCore_SqlTable : IComparable
{
    /// <summary>
    /// Called from derived CreateDescGeography type methods.
    /// </summary>
    public ExtCore_DescGeography CreateDescGeography(int intId, string strName, string strDisplayName)
    {
        // An id of 0 means "assign one": the column takes the current NextDynamicColumnId and the
        // counter moves on. With the counter at 5, two zero-id calls get 5 and 6. A non-zero id is
        // used as given and leaves the counter untouched.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        // The descriptor is built with the resolved id and goes through CreateDesc before being
        // returned, so the caller gets the same object that was handed to CreateDesc.
        var rc = new ExtCore_DescGeography(context, intId, strName, strDisplayName);
        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Same id rule as the geography overload, plus the table-level image flag. Nothing in these
    /// methods clears that flag once it is set.
    /// </summary>
    public ExtCore_DescImage CreateDescImage(int intId, string strName, string strDisplayName)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescImage(context, intId, strName, strDisplayName);
        CreateDesc(rc);

        // the table now holds an image column
        ContainsImageDescriptor = true;

        return rc;
    }

    /// <summary>
    /// The name is also the display name.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(string strName)
    {
        // Forwards to the two-string overload with the name repeated, so no id is involved.
        return CreateDescInteger(strName, strName);
    }

    /// <summary>
    /// Called from derived CreateDescInteger type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(string strName, string strDisplayName)
    {
        // This constructor takes no id, and this overload neither reads nor advances
        // NextDynamicColumnId.
        var rc = new ExtCore_DescInteger(context, strName, strDisplayName);
        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// The name is also the display name.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName)
    {
        return CreateDescInteger(intId, strName, strName);
    }

    /// <summary>
    /// Called from derived CreateDescInteger type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName)
    {
        // Zero-id rule: the counter value is taken and then incremented, so the next zero-id call
        // of any Create* overload gets the following number.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescInteger(context, intId, strName, strDisplayName);
        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescInteger type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivation delegategetderivation)
    {
        // Forwards with flgSupportsUserFilter set to false. A four-argument call with a plain
        // derivation delegate binds here rather than to the optional-parameter overload further
        // down, because C# prefers the candidate that needs no default arguments.
        return CreateDescInteger(intId, strName, strDisplayName, delegategetderivation, false);
    }

    /// <summary>
    /// Same as the overload above, for the delegate type that takes additional input.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivationAdditional delegategetderivationadditional)
    {
        return CreateDescInteger(intId, strName, strDisplayName, delegategetderivationadditional, false);
    }

    /// <summary>
    /// Both settings are applied before CreateDesc, so the descriptor is already fully configured
    /// when CreateDesc receives it.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivation delegategetderivation, bool flgSupportsUserFilter)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescInteger(context, intId, strName, strDisplayName);

        // this descriptor is set to supports user filter
        rc.SupportsUserFilter = flgSupportsUserFilter;

        // transfer in the derivation delegate
        rc.Handler_GetDerivation = delegategetderivation;

        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Only Handler_GetDerivationAdditional is assigned here; Handler_GetDerivation is left as the
    /// constructor set it.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivationAdditional delegategetderivationadditional, bool flgSupportsUserFilter)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescInteger(context, intId, strName, strDisplayName);

        // this descriptor is set to supports user filter
        rc.SupportsUserFilter = flgSupportsUserFilter;

        // transfer in the derivation delegate
        rc.Handler_GetDerivationAdditional = delegategetderivationadditional;

        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// The label overload sets DisplayLabel and the delegate before registration but does not touch
    /// SupportsUserFilter.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, string strLabel, ExtCore_Delegate_GetDerivation delegategetderivation)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescInteger(context, intId, strName, strDisplayName);

        // set the display label
        rc.DisplayLabel = strLabel;

        // transfer in the derivation delegate
        rc.Handler_GetDerivation = delegategetderivation;

        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Label and delegate are assigned before CreateDesc, matching the plain-delegate label
    /// overload.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, string strLabel, ExtCore_Delegate_GetDerivationAdditional delegategetderivationadditional)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescInteger(context, intId, strName, strDisplayName);
        rc.DisplayLabel = strLabel;
        rc.Handler_GetDerivationAdditional = delegategetderivationadditional;

        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// As the overload above, with isLicenseDatabaseOnly marking the column as one that exists only
    /// in the licence database (paired with the [LicenseDatabaseOnly] attribute on the property).
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivation delegategetderivation, bool flgSupportsUserFilter = false, bool isLicenseDatabaseOnly = false)
    {
        // Because of C# overload preference, this method is chosen only when isLicenseDatabaseOnly
        // is passed explicitly. Calls with four or five arguments bind to the overloads without
        // optional parameters. LicenseDatabaseOnly is set after the inner overload has already run
        // CreateDesc.
        var rc = CreateDescInteger(intId, strName, strDisplayName, delegategetderivation, flgSupportsUserFilter);
        rc.LicenseDatabaseOnly = isLicenseDatabaseOnly;
        return rc;
    }

    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, ExtCore_Delegate_GetDerivationAdditional delegategetderivationadditional, bool flgSupportsUserFilter = false, bool isLicenseDatabaseOnly = false)
    {
        // Same as the overload above, for the additional-input delegate; LicenseDatabaseOnly is
        // assigned after registration.
        var rc = CreateDescInteger(intId, strName, strDisplayName, delegategetderivationadditional, flgSupportsUserFilter);
        rc.LicenseDatabaseOnly = isLicenseDatabaseOnly;
        return rc;
    }

    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, bool flgAllowEdit)
    {
        // The descriptor is created and registered first; AllowEdit is then changed on the
        // returned object.
        var rc = CreateDescInteger(intId, strName, strDisplayName);
        rc.AllowEdit = flgAllowEdit;
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescInteger type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger(int intId, string strName, string strDisplayName, string strDerivation)
    {
        // The zero-id rule applies inside the three-string overload. Derivation is assigned only
        // after CreateDesc has run.
        var rc = CreateDescInteger(intId, strName, strDisplayName);

        // put it through immediately
        rc.Derivation = strDerivation;

        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescInteger_Identity type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger_Identity(int intId, string strName, string strDisplayName)
    {
        // A table may create its integer identity column only once. A second call throws with the
        // table name. Long identity columns are tracked separately in desclongIdentity.
        if (descintegerIdentity != null)
        {
            throw new ExtCore_Exception("Identity column already set, table = \"" + TableName + "\"");
        }

        // Goes through the normal three-string overload, so an id of 0 still draws from
        // NextDynamicColumnId.
        var rc = CreateDescInteger(intId, strName, strDisplayName);

        rc.Identity = true;
        // Storing the descriptor here is what makes the guard above reject any later call.
        descintegerIdentity = rc;

        return rc;
    }

    /// <summary>
    /// Creates the identity descriptor the first time it is asked for and keeps it in the backing
    /// field; the property name is the display name.
    /// </summary>
    public ExtCore_DescInteger CreateDescIntegerIdentityIfNeeded(ref ExtCore_DescInteger descint, int intId, string strName, [System.Runtime.CompilerServices.CallerMemberName] string strDisplayName = null)
    {
        // Lazy creation: the descriptor is built only while the referenced backing field is null.
        // Later calls return the stored object and never reach CreateDescInteger_Identity again,
        // so reading the property repeatedly does not trip the single-identity guard. When
        // strDisplayName is omitted, the compiler supplies the calling member's name; a getter of
        // property OrderKey passes "OrderKey".
        if (descint == null)
        {
            descint = CreateDescInteger_Identity(intId, strName, strDisplayName);
        }
        return descint;
    }

    /// <summary>
    /// Creates the string descriptor the first time it is asked for and keeps it in the backing
    /// field; with link_openexisting it is registered as a link that opens the record of that key.
    /// </summary>
    public ExtCore_DescString CreateDescStringIfNeeded(ref ExtCore_DescString descstr, int intId, string strName, int intMaxLength, ExtCore_DescInteger link_openexisting = null, [System.Runtime.CompilerServices.CallerMemberName] string strDisplayName = null)
    {
        if (descstr == null)
        {
            // The four-argument string overload forwards with flgAllowEdit false and applies the
            // zero-id rule.
            descstr = CreateDescString(intId, strName, strDisplayName, intMaxLength);
            // The link is registered only when the descriptor is first created. A different
            // link_openexisting on a later call is ignored because the field is no longer null.
            if (link_openexisting != null)
            {
                descstr.RegisterLink(new ExtCore_Delegate_OpenExisting(OpenExisting), link_openexisting);
            }
        }
        return descstr;
    }

    /// <summary>
    /// Called from derived CreateDescInteger_TemporaryUse type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger_TemporaryUse(int intId, string strName, string strDisplayName)
    {
        // The temporary-use flag is set on the already registered descriptor.
        var rc = CreateDescInteger(intId, strName, strDisplayName);

        rc.TemporaryUse_DoNotSaveInFormat = true;
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescInteger_TemporaryUse type methods.
    /// </summary>
    public ExtCore_DescInteger CreateDescInteger_TemporaryUse(int intId, string strName, string strDisplayName, string strDerivation)
    {
        // Derivation is applied by the four-string overload first, then the temporary-use flag.
        var rc = CreateDescInteger(intId, strName, strDisplayName, strDerivation);

        rc.TemporaryUse_DoNotSaveInFormat = true;
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescLong type methods.
    /// </summary>
    public ExtCore_DescLong CreateDescLong(string strName, string strDisplayName)
    {
        // No id is passed to the long constructor, and NextDynamicColumnId is not consulted.
        var rc = new ExtCore_DescLong(context, strName, strDisplayName);
        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescLong type methods.
    /// </summary>
    public ExtCore_DescLong CreateDescLong(int intId, string strName, string strDisplayName)
    {
        // Same zero-id rule as the integer overloads, sharing the same counter, so integer and
        // long dynamic columns draw from one sequence.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescLong(context, intId, strName, strDisplayName);
        CreateDesc(rc);
        return rc;
    }

    /// <summary>
    /// Called from derived CreateDescLong_Identity type methods.
    /// </summary>
    public ExtCore_DescLong CreateDescLong_Identity(int intId, string strName, string strDisplayName)
    {
        // One long identity per table; this guard checks only desclongIdentity.
        if (desclongIdentity != null)
        {
            throw new ExtCore_Exception("Identity column already set, table = \"" + TableName + "\"");
        }

        var rc = CreateDescLong(intId, strName, strDisplayName);

        rc.Identity = true;
        // Recorded so that a second CreateDescLong_Identity call on this table throws.
        desclongIdentity = rc;

        return rc;
    }

    /// <summary>
    /// Creates the descriptor information lists through reflection.
    /// </summary>
    public void CreateDescriptorInfoList()
    {
        // Double-checked setup: every caller takes ReflectionLock, and the first to get it does
        // the scan. Threads that were waiting see a non-null VirtualDescriptorInfoList and return
        // without repeating the work.
        lock (ReflectionLock)
        {
            // can bail on calling thread, work was done on other thread
            if (VirtualDescriptorInfoList != null)
            {
                return;
            }

            PropertyInfo[] arrayPropertyInfo;
            FieldInfo[] arrayFieldInfo;

            // local lists for this backfill -- do not touch global until complete
            var localDescriptorInfoList = new List<DescriptorInfo>();
            // If any check below throws, VirtualDescriptorInfoList stays null and
            // BackfillCompleted is not set, so a later call repeats the whole scan.
            var localVirtualDescriptorInfoList = new List<DescriptorInfo>();

            // empty -- an external table has its source database coded into it.  All the set-up work is done.
            if (ExternalTable)
            {
                // External tables publish two empty lists and mark the backfill done without any
                // reflection.
                DescriptorInfoList = localDescriptorInfoList;
                VirtualDescriptorInfoList = localVirtualDescriptorInfoList;
                StaticData.BackfillCompleted = true;
                return;
            }

            (arrayPropertyInfo, arrayFieldInfo) = GetReflectionInfo();

            // Find stored column descriptor fields that do not have a corresponding property descriptor.
            foreach (var fieldInfo in arrayFieldInfo)
            {
                // Any field whose type derives from ExtCore_DescObj must either start with "_" (a
                // property's backing field) or carry the Generic, Retired or Dynamic column
                // attribute. A bare field named Total of a descriptor type throws here.
                // IsSubclassOf is false for ExtCore_DescObj itself, so a field declared with
                // exactly that type passes.
                if (fieldInfo.FieldType.IsSubclassOf(typeof(ExtCore_DescObj)) && !fieldInfo.Name.StartsWith("_") && fieldInfo.GetCustomAttribute(typeof(GenericColumnDescriptorAttribute)) == null && fieldInfo.GetCustomAttribute(typeof(RetiredColumnDescriptorAttribute)) == null && fieldInfo.GetCustomAttribute(typeof(DynamicColumnDescriptorAttribute)) == null)
                {
                    throw new ExtCore_Exception("Field Descriptor " + fieldInfo.Name + " needs evaluated -- should it have been converted to a property descriptor?");
                }
            }

            // Fill the descriptor info lists with the contents of the database schema descriptors.
            foreach (var property in arrayPropertyInfo)
            {
                // if this is a database descriptor, which is always subclassed from ExtCore_DescObj
                if (property.PropertyType.IsSubclassOf(typeof(ExtCore_DescObj)))
                {
                    // set up a descriptor info object for this property
                    var descriptorInfo = new DescriptorInfo();
                    // Each descriptor property must have a backing field named with a leading
                    // underscore. Property Amount needs field "_Amount" in arrayFieldInfo,
                    // otherwise the scan throws.
                    descriptorInfo.PropertyInfo = property;

                    // back up to identify corresponding field name
                    string backingFieldName = "_" + property.Name;

                    // search for the corresponding field
                    descriptorInfo.FieldInfo = arrayFieldInfo.FirstOrDefault(f => f.Name == backingFieldName);
                    if (descriptorInfo.FieldInfo == null)
                    {
                        throw new ExtCore_Exception("Unable to find backing field for property " + property.Name);
                    }

                    if (property.GetCustomAttribute(typeof(LicenseDatabaseOnlyAttribute)) != null)
                    {
                        descriptorInfo.isLicenseDatabaseOnly = true;
                    }

                    var idkey = property.GetCustomAttribute(typeof(IdentityKeyAttribute));

                    // special case:  virtual column descriptor
                    if (property.GetCustomAttribute(typeof(VirtualColumnDescriptorAttribute)) is VirtualColumnDescriptorAttribute vcda)
                    {
                        // a virtual column descriptor needs custom handling of column id

                        // reconstruct column descriptor Id
                        var vdObj = ((ExtCore_DescObj)property.GetValue(this));
                        // The virtual descriptor is read through the property getter, so the
                        // property must already return a descriptor here. A null would fail on the
                        // member access.
                        var rconstructedid = vdObj.ColumnId;
                        var reconstructedname = vdObj.Name;

                        // need this check
                        if (rconstructedid == TableId)
                        {
                            // Ids offset by this table's TableId are mapped back to a shared base
                            // id and name: TableId itself becomes 0, and 700000, 800000 or 900000
                            // plus TableId become the bare base. Any other id keeps the
                            // descriptor's own id and name.
                            rconstructedid = 0;
                            reconstructedname = "CL000000";
                        }
                        else if (rconstructedid == 700000 + TableId)
                        {
                            // With TableId 42, a virtual column id of 700042 is recorded as 700000
                            // with name "CL700000".
                            rconstructedid = 700000;
                            reconstructedname = "CL700000";
                        }
                        else if (rconstructedid == 800000 + TableId)
                        {
                            rconstructedid = 800000;
                            reconstructedname = "CL800000";
                        }
                        else if (rconstructedid == 900000 + TableId)
                        {
                            rconstructedid = 900000;
                            reconstructedname = "CL900000";
                        }

                        // the descriptor object must agree that it is derived
                        if (vdObj.IsDerived != true)
                        {
                            // A property marked as virtual must hold a descriptor whose IsDerived
                            // is exactly true; false or null throws.
                            throw new ExtCore_Exception("Virtual column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " is inconsistent with the IsDerived property value on the instantiated descriptor.");
                        }

                        // finish up setting this descriptor to be used now
                        descriptorInfo.ColumnId = rconstructedid;
                        // The recorded id and name are the remapped ones, not the descriptor's own
                        // values.
                        descriptorInfo.ColumnName = reconstructedname;

                        // some more checks
                        if (!ExternalTable && ExtractColumnId(descriptorInfo.ColumnName) != descriptorInfo.ColumnId)
                        {
                            // The column name must encode the same id that is recorded, as
                            // ExtractColumnId reads it. For example, 700000 pairs with "CL700000".
                            throw new ExtCore_Exception("In table " + GetType().Name + ", virtual descriptor column Id does not correspond to virtual descriptor column Name " + string.Format("-- [{0}] vs[{1}]", descriptorInfo.ColumnId, descriptorInfo.ColumnName));
                        }

                        // Duplicate-id checks run only when context.global.Developer is set. Both
                        // lists are searched, so a virtual column may not reuse a stored column's
                        // id or another virtual id.
                        if (context.global.Developer)
                        {
                            if (FindStoredColumn(localDescriptorInfoList, descriptorInfo.ColumnId) != null)
                            {
                                throw new ExtCore_Exception("Registration of virtual column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " rejected -- an entry with that same name already exists in the stored descriptor list.");
                            }

                            if (FindVirtualColumn(localVirtualDescriptorInfoList, descriptorInfo.ColumnId) != null)
                            {
                                throw new ExtCore_Exception("Registration of virtual column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " rejected -- an entry with that same name already exists in the virtual descriptor list.");
                            }
                        }

                        // Virtual columns are flagged as derived and kept apart from stored
                        // columns.
                        descriptorInfo.isDerived = true;
                        localVirtualDescriptorInfoList.Add(descriptorInfo);
                    }
                    else if (property.GetCustomAttribute(typeof(ColumnDescriptorAttribute)) is ColumnDescriptorAttribute ppp)
                    {
                        // stored column -- check attributes and go

                        var desc = ((ExtCore_DescObj)property.GetValue(this));

                        // the descriptor object must agree that it is not derived
                        if (desc.IsDerived != false)
                        {
                            throw new ExtCore_Exception("Stored column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " is inconsistent with the IsDerived property value on the instantiated descriptor.");
                        }

                        // Stored columns keep the id and name that the descriptor reports, with no
                        // remapping.
                        descriptorInfo.ColumnId = desc.ColumnId;
                        descriptorInfo.ColumnName = desc.Name;

                        // check edge case -- column id 20793 does not match its column name
                        if (!ExternalTable)
                        {
                            // Id 20793 is allowed only with the name "CL020745" and throws with
                            // any other name. Every other stored column's name must yield its id
                            // through ExtractColumnId.
                            if (descriptorInfo.ColumnId == 20793)
                            {
                                if (descriptorInfo.ColumnName != "CL020745")
                                {
                                    throw new ExtCore_Exception("Did this mismatch get corrected?  If so, this code can be deleted");
                                }
                            }
                            else if (ExtractColumnId(descriptorInfo.ColumnName) != descriptorInfo.ColumnId)
                            {
                                throw new ExtCore_Exception("In table " + GetType().Name + ",  descriptor column Id does not correspond to descriptor column Name " + string.Format("-- [{0}] vs[{1}]", descriptorInfo.ColumnId, descriptorInfo.ColumnName));
                            }
                        }

                        // Same developer-only duplicate search as for virtual columns, against
                        // both lists built so far.
                        if (context.global.Developer)
                        {
                            if (FindStoredColumn(localDescriptorInfoList, descriptorInfo.ColumnId) != null)
                            {
                                throw new ExtCore_Exception("Registration of stored column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " rejected -- an entry with that same name already exists in the stored descriptor list.");
                            }

                            if (FindVirtualColumn(localVirtualDescriptorInfoList, descriptorInfo.ColumnId) != null)
                            {
                                throw new ExtCore_Exception("Registration of stored column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " rejected -- an entry with that same name already exists in the virtual descriptor list.");
                            }
                        }

                        // Only stored columns can set IdentityKeyPropertyInfo here. If several
                        // properties carry IdentityKey, the last one in property order wins.
                        localDescriptorInfoList.Add(descriptorInfo);
                        if (property.GetCustomAttribute(typeof(IdentityKeyAttribute)) != null)
                        {
                            IdentityKeyPropertyInfo = property;
                        }
                    }
                    else
                    {
                        // A descriptor-typed property must carry either the virtual or the stored
                        // column attribute; having neither stops the scan.
                        throw new ExtCore_Exception("A descriptor attribute is missing for column [" + property.Name + "] in [" + GetType().Name + "]");
                    }
                }
            }

            // local lists -- now copy to global lists and mark table as set up
            DescriptorInfoList = localDescriptorInfoList;
            // The stored list is assigned before the virtual list, and the virtual list is the one
            // tested at entry, so a non-null virtual list means both are in place.
            // BackfillCompleted is set last.
            VirtualDescriptorInfoList = localVirtualDescriptorInfoList;
            StaticData.BackfillCompleted = true;
        }

        return;
    }

    /// <summary>
    /// Builds the same two lists from reflection arrays supplied by the caller, with no instance.
    /// Descriptor values are not read, so ColumnId and ColumnName stay unfilled until
    /// CreateDescriptorInfoListStatic_Backfill runs. There are no IsDerived, name or duplicate
    /// checks, and the results are returned rather than published. For an external table, it
    /// returns two empty lists and a null identity key.
    /// </summary>
    public static (List<DescriptorInfo> storedDescriptors, List<DescriptorInfo> virtualDescriptors, PropertyInfo identityKeyPropertyInfo) CreateDescriptorInfoListStatic(PropertyInfo[] arrayPropertyInfo, FieldInfo[] arrayFieldInfo, bool flgExternalTable)
    {
        // local lists for this backfill -- do not touch global until complete
        var localDescriptorInfoList = new List<DescriptorInfo>();
        var localVirtualDescriptorInfoList = new List<DescriptorInfo>();
        PropertyInfo localIdKeyPropertyInfo = null;

        // empty -- an external table has its source database coded into it.  All the set-up work is done.
        if (flgExternalTable == true)
        {
            return (localDescriptorInfoList, localVirtualDescriptorInfoList, localIdKeyPropertyInfo);
        }

        // Find stored column descriptor fields that do not have a corresponding property descriptor.
        foreach (var fieldInfo in arrayFieldInfo)
        {
            // Same field rule as the instance scan: descriptor-typed fields without "_" need one
            // of the three exempting attributes.
            if (fieldInfo.FieldType.IsSubclassOf(typeof(ExtCore_DescObj)) && !fieldInfo.Name.StartsWith("_") && fieldInfo.GetCustomAttribute(typeof(GenericColumnDescriptorAttribute)) == null && fieldInfo.GetCustomAttribute(typeof(RetiredColumnDescriptorAttribute)) == null && fieldInfo.GetCustomAttribute(typeof(DynamicColumnDescriptorAttribute)) == null)
            {
                throw new ExtCore_Exception("Field Descriptor " + fieldInfo.Name + " needs evaluated -- should it have been converted to a property descriptor?");
            }
        }

        // Fill the descriptor info lists with the contents of the database schema descriptors.
        foreach (var property in arrayPropertyInfo)
        {
            // if this is a database descriptor, which is always subclassed from ExtCore_DescObj
            if (property.PropertyType.IsSubclassOf(typeof(ExtCore_DescObj)))
            {
                // set up a descriptor info object for this property
                var descriptorInfo = new DescriptorInfo();
                descriptorInfo.PropertyInfo = property;

                // back up to identify corresponding field name
                string backingFieldName = "_" + property.Name;

                // search for the corresponding field
                descriptorInfo.FieldInfo = arrayFieldInfo.FirstOrDefault(f => f.Name == backingFieldName);
                // A missing "_" + name backing field throws, as in the instance scan.
                if (descriptorInfo.FieldInfo == null)
                {
                    throw new ExtCore_Exception("Unable to find backing field for property " + property.Name);
                }

                if (property.GetCustomAttribute(typeof(LicenseDatabaseOnlyAttribute)) != null)
                {
                    descriptorInfo.isLicenseDatabaseOnly = true;
                }

                // identity key attribute
                if (property.GetCustomAttribute(typeof(IdentityKeyAttribute)) != null)
                {
                    // The identity key is recorded before the virtual/stored split, so unlike the
                    // instance scan, a virtual property carrying IdentityKey is also returned.
                    localIdKeyPropertyInfo = property;
                }

                // special case:  virtual column descriptor
                if (property.GetCustomAttribute(typeof(VirtualColumnDescriptorAttribute)) is VirtualColumnDescriptorAttribute vcda)
                {
                    descriptorInfo.isDerived = true;
                    // Virtual entries get isDerived but no id or name yet; the backfill remaps
                    // them later.
                    localVirtualDescriptorInfoList.Add(descriptorInfo);
                }
                else if (property.GetCustomAttribute(typeof(ColumnDescriptorAttribute)) is ColumnDescriptorAttribute ppp)
                {
                    // stored column -- check attributes and go

                    localDescriptorInfoList.Add(descriptorInfo);

                    var idkey = property.GetCustomAttribute(typeof(IdentityKeyAttribute));
                    if (idkey != null)
                    {
                        localIdKeyPropertyInfo = property;
                    }
                }
                else
                {
                    throw new ExtCore_Exception("A descriptor attribute is missing for column [" + property.Name + "]");
                }
            }
        }

        // The caller receives the lists and must assign them itself; nothing on the table changes
        // here.
        return (localDescriptorInfoList, localVirtualDescriptorInfoList, localIdKeyPropertyInfo);
    }

    public void CreateDescriptorInfoListStatic_Backfill()
    {
        // SetTableInfo runs before any descriptor is read and before TableId is compared in the
        // virtual loop below.
        SetTableInfo();

        // Both lists must already be assigned, for example from CreateDescriptorInfoListStatic; a
        // null list would throw in foreach. Each entry is updated in place from the live
        // descriptor.
        foreach (DescriptorInfo descriptorInfo in DescriptorInfoList)
        {
            var desc = (ExtCore_DescObj)descriptorInfo.PropertyInfo.GetValue(this);

            // finish up setting this descriptor to be used now
            descriptorInfo.ColumnId = desc.ColumnId;
            descriptorInfo.ColumnName = desc.Name;
        }

        foreach (DescriptorInfo descriptorInfo in VirtualDescriptorInfoList)
        {
            // reconstruct column descriptor Id
            var vdObj = ((ExtCore_DescObj)descriptorInfo.PropertyInfo.GetValue(this));
            // Same remapping as the instance scan: with TableId 42, an id of 900042 becomes 900000
            // and "CL900000", and 42 becomes 0 and "CL000000".
            var rconstructedid = vdObj.ColumnId;
            var reconstructedname = vdObj.Name;

            // need this check
            if (rconstructedid == TableId)
            {
                rconstructedid = 0;
                reconstructedname = "CL000000";
            }
            else if (rconstructedid == 700000 + TableId)
            {
                rconstructedid = 700000;
                reconstructedname = "CL700000";
            }
            else if (rconstructedid == 800000 + TableId)
            {
                rconstructedid = 800000;
                reconstructedname = "CL800000";
            }
            else if (rconstructedid == 900000 + TableId)
            {
                rconstructedid = 900000;
                reconstructedname = "CL900000";
            }

            // the descriptor object must agree that it is derived
            if (vdObj.IsDerived != true)
            {
                // A virtual entry whose descriptor does not report IsDerived as true throws.
                // BackfillCompleted then stays unset.
                throw new ExtCore_Exception("Virtual column descriptor [" + descriptorInfo.ColumnName + "] for table " + GetType().Name + " is inconsistent with the IsDerived property value on the instantiated descriptor.");
            }

            // finish up setting this descriptor to be used now
            descriptorInfo.ColumnId = rconstructedid;
            descriptorInfo.ColumnName = reconstructedname;
        }

        // Set only after both loops finish without an exception.
        StaticData.BackfillCompleted = true;
    }

    /// <summary>
    /// Empty in the base class; derived tables override it to create their descriptors.
    /// </summary>
    public virtual void CreateDescriptors()
    {
    }

    /// <summary>
    /// Called from derived CreateDescriptors to make sure all common core steps happen in all tables.
    /// </summary>
    public void CreateDescriptors_Common()
    {
        // Reads TableId and discards the value, so its getter runs as part of each table's
        // descriptor creation.
        _ = TableId;
    }

    public ExtCore_DescString CreateDescString(string strName)
    {
        // The name is also the display name.
        return CreateDescString(strName, strName);
    }

    public ExtCore_DescString CreateDescString(string strName, string strDisplayName)
    {
        // A max length of 0 is passed when no length is given.
        var rc = new ExtCore_DescString(context, strName, strDisplayName, 0);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(string strName, int intMaxLength)
    {
        // This constructor gets only the name and a length, no display name.
        var rc = new ExtCore_DescString(context, strName, intMaxLength);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(string strName, string strDisplayName, int intMaxLength)
    {
        var rc = new ExtCore_DescString(context, strName, strDisplayName, intMaxLength);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength)
    {
        // Forwards with flgAllowEdit false, which then applies the zero-id rule.
        return CreateDescString(intId, strName, strDisplayName, intMaxLength, false);
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, ExtCore_Delegate_GetDerivation delegategetderivation)
    {
        // Forwards with flgAllowEdit false; the delegate is set after the descriptor is
        // registered.
        return CreateDescString(intId, strName, strDisplayName, intMaxLength, false, delegategetderivation);
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, string strDerivation)
    {
        // Forwards with flgAllowEdit false; Derivation is set after registration.
        return CreateDescString(intId, strName, strDisplayName, intMaxLength, false, strDerivation);
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit)
    {
        // Zero-id rule as elsewhere: take NextDynamicColumnId, then advance it.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, flgAllowEdit);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, bool flgAllowEdit)
    {
        // The word-wrap variant follows the same id rule, with flgWordWrap passed straight to the
        // constructor.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, flgWordWrap, flgAllowEdit);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit, ExtCore_Delegate_GetDerivation delegategetderivation)
    {
        var rc = CreateDescString(intId, strName, strDisplayName, intMaxLength, flgAllowEdit);

        // Unlike the integer delegate overloads, the string overloads assign the delegate after
        // CreateDesc has run.
        rc.Handler_GetDerivation = delegategetderivation;

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, bool flgAllowEdit, ExtCore_Delegate_GetDerivation delegategetderivation)
    {
        var rc = CreateDescString(intId, strName, strDisplayName, intMaxLength, flgWordWrap, flgAllowEdit);

        // Delegate assigned after the word-wrap overload has registered the descriptor.
        rc.Handler_GetDerivation = delegategetderivation;

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit, string strDerivation)
    {
        var rc = CreateDescString(intId, strName, strDisplayName, intMaxLength, flgAllowEdit);

        // Derivation is set on the already registered descriptor.
        rc.Derivation = strDerivation;

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, bool flgAllowEdit, string strDerivation)
    {
        var rc = CreateDescString(intId, strName, strDisplayName, intMaxLength, flgWordWrap, flgAllowEdit);

        // Same as the overload above, for the word-wrap form.
        rc.Derivation = strDerivation;

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, string strLabel, int intMaxLength, bool flgAllowEdit)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, flgAllowEdit);

        // Here the label is set before CreateDesc, so the descriptor is registered with its label
        // already in place.
        rc.DisplayLabel = strLabel;
        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, string strLabel, int intMaxLength, bool flgWordWrap, bool flgAllowEdit)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, flgWordWrap, flgAllowEdit);

        // Label before registration, as in the overload without word wrap.
        rc.DisplayLabel = strLabel;
        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, int intSubType)
    {
        // The sub-type overloads differ from the bool ones by the int after intMaxLength. A call
        // with (id, name, display, 40, 2) binds here, not to the flgAllowEdit form.
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, intSubType);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, int intSubType, bool flgAllowEdit)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        // The sub-type and edit flag both go to the constructor; the id rule is unchanged.
        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, intSubType, flgAllowEdit);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescString CreateDescString(int intId, string strName, string strDisplayName, int intMaxLength, bool flgWordWrap, int intSubType, bool flgAllowEdit)
    {
        if (intId == 0)
        {
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        // The word-wrap, sub-type and edit variant; everything goes to the constructor, then
        // registration.
        var rc = new ExtCore_DescString(context, intId, strName, strDisplayName, intMaxLength, flgWordWrap, intSubType, flgAllowEdit);

        CreateDesc(rc);

        return rc;
    }

    public ExtCore_DescXml CreateDescXml(string strName, string strDisplayName)
    {
        // A max length of 0 is passed when no length is given, as for strings.
        var rc = new ExtCore_DescXml(context, strName, strDisplayName, 0);

        CreateDesc(rc);

        // Every XML overload ends by setting ContainsXmlDescriptor after registration; nothing
        // here clears it.
        ContainsXmlDescriptor = true;

        return rc;
    }

    public ExtCore_DescXml CreateDescXml(string strName, string strDisplayName, int intMaxLength)
    {
        var rc = new ExtCore_DescXml(context, strName, strDisplayName, intMaxLength);

        CreateDesc(rc);

        ContainsXmlDescriptor = true;

        return rc;
    }

    public ExtCore_DescXml CreateDescXml(int intId, string strName, string strDisplayName, int intMaxLength)
    {
        // Forwards with flgAllowEdit false.
        return CreateDescXml(intId, strName, strDisplayName, intMaxLength, false);
    }

    public ExtCore_DescXml CreateDescXml(int intId, string strName, string strDisplayName, int intMaxLength, bool flgAllowEdit)
    {
        if (intId == 0)
        {
            // Zero-id rule: the shared counter supplies the id and is advanced.
            intId = NextDynamicColumnId;
            NextDynamicColumnId++;
        }

        var rc = new ExtCore_DescXml(context, intId, strName, strDisplayName, intMaxLength, flgAllowEdit);

        CreateDesc(rc);

        // Set after CreateDesc, matching the other XML overloads.
        ContainsXmlDescriptor = true;

        return rc;
    }
}
