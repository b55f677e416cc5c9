/*
 * Describes a license-database table that ties IP addresses to rows of the ESP table and adds
 * virtual columns for reputation lookups. Each column is a descriptor object created lazily by its
 * property getter on first read. The stored columns are the identity key, the ESP foreign key, a
 * unique IP address and a boolean flag; the rest are virtual columns whose values come from SQL
 * Derivation literals. Join_ESP attaches an inner-joined ESP table in sqlesp, and SetDefaultOrder
 * depends on that join. The two Set...VirtualColumns methods download a lookup page for
 * IPAddress.Text and scrape a score of up to three characters into the matching Score column.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using ExtCore;

namespace TrlCore
{
   [SqlTable]
   [AutoUpdate]
   public class TrlCore_SqlTable_EspIPAddress
      : TrlCore_SqlTable
   {

      /// <summary>
      /// obtains a statically cached set of data about the table
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData
      {
         get { return _StaticData; }
      }

      /// <summary>
      /// A single instance is shared by every object of this class and returned through StaticData,
      /// so the table metadata is held once per type rather than once per row object.
      /// </summary>
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      /// <summary>
      /// Every backing field starts null and is filled by its property getter on first access, so
      /// code in this class should read the property rather than the field to be sure the
      /// descriptor exists.
      /// </summary>
      protected ExtCore_DescBool _HideWhenNotInternal;
      protected ExtCore_DescInteger _EspId;
      protected ExtCore_DescInteger _EspIPAddressId;
      protected ExtCore_DescString _IPAddress;
      protected ExtCore_DescString _ReputationAuthority_Link;
      protected ExtCore_DescString _ReputationAuthority_Score;
      protected ExtCore_DescString _ReturnPath_Accepted;
      protected ExtCore_DescString _ReturnPath_Complaints;
      protected ExtCore_DescString _ReturnPath_External;
      protected ExtCore_DescString _ReturnPath_LastTrapDate;
      protected ExtCore_DescString _ReturnPath_Link;
      protected ExtCore_DescString _ReturnPath_Risk;
      protected ExtCore_DescString _ReturnPath_Score;
      protected ExtCore_DescString _ReturnPath_Trap;
      protected ExtCore_DescString _ReturnPath_Unknown;
      protected ExtCore_DescString _ReturnPath_Volume;

      /// <summary>
      /// Column ids; each _CL_ constant below is "CL" followed by the same id padded to six digits
      /// (46387 gives "CL046387"), and the two are always passed together to the descriptor
      /// factory.
      /// </summary>
      public const int _ID_EspId = 46387;
      public const int _ID_EspIPAddressId = 46386;
      public const int _ID_HideWhenNotInternal = 46401;
      public const int _ID_IPAddress = 46388;
      public const int _ID_ReputationAuthority_Link = 46390;
      public const int _ID_ReputationAuthority_Score = 46398;
      public const int _ID_ReturnPath_Accepted = 46399;
      public const int _ID_ReturnPath_Complaints = 46392;
      public const int _ID_ReturnPath_External = 46394;
      public const int _ID_ReturnPath_LastTrapDate = 46397;
      public const int _ID_ReturnPath_Link = 46389;
      public const int _ID_ReturnPath_Risk = 46400;
      public const int _ID_ReturnPath_Score = 46391;
      public const int _ID_ReturnPath_Trap = 46396;
      public const int _ID_ReturnPath_Unknown = 46395;
      public const int _ID_ReturnPath_Volume = 46393;


      public const string _CL_EspId = "CL046387";
      public const string _CL_EspIPAddressId = "CL046386";
      public const string _CL_HideWhenNotInternal = "CL046401";
      public const string _CL_IPAddress = "CL046388";
      public const string _CL_ReputationAuthority_Link = "CL046390";
      public const string _CL_ReputationAuthority_Score = "CL046398";
      public const string _CL_ReturnPath_Accepted = "CL046399";
      public const string _CL_ReturnPath_Complaints = "CL046392";
      public const string _CL_ReturnPath_External = "CL046394";
      public const string _CL_ReturnPath_LastTrapDate = "CL046397";
      public const string _CL_ReturnPath_Link = "CL046389";
      public const string _CL_ReturnPath_Risk = "CL046400";
      public const string _CL_ReturnPath_Score = "CL046391";
      public const string _CL_ReturnPath_Trap = "CL046396";
      public const string _CL_ReturnPath_Unknown = "CL046395";
      public const string _CL_ReturnPath_Volume = "CL046393";
               
      ////////////////////////////////////////////////////////////////
      #region CONTEXT

      /// <summary>
      /// returns the instance of the current TrlCore_Context
      /// </summary>
      public new TrlCore_Context context
      {
         get { return (TrlCore_Context)base.context; }
      }

      #endregion CONTEXT
      

      #region Descriptors

      /// <summary>
      /// lazy instantiation of the HideWhenNotInternal descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescBool HideWhenNotInternal
      {
         get
         {
            // Built on first read, with true passed as the fourth argument to CreateDescBool;
            // later reads return the same object.
            if (_HideWhenNotInternal == null)
            {
               _HideWhenNotInternal = CreateDescBool(_ID_HideWhenNotInternal, _CL_HideWhenNotInternal, "HideWhenNotInternal", true);
                  }
            return _HideWhenNotInternal;
               }
   }

      /// <summary>
      /// lazy instantiation of the EspId descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescInteger EspId
      {
         get
               {
            if (_EspId == null)
            {
               // A plain integer rather than an identity, so the caller supplies it, and
               // DefineConstraints requires it to match an EspId in the ESP table.
               _EspId = CreateDescInteger(_ID_EspId, _CL_EspId, "EspId");
                  }
            return _EspId;
                  }
            }

      /// <summary>
      /// lazy instantiation of the EspIPAddressId descriptor
      /// </summary>
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger EspIPAddressId
         {
         get
               {
            if (_EspIPAddressId == null)
            {
               // The identity key; RegisterLink is called only for this descriptor and IPAddress
               // among this table's columns.
               _EspIPAddressId = CreateDescInteger_Identity(_ID_EspIPAddressId, _CL_EspIPAddressId, "EspIPAddressId");
                     _EspIPAddressId.RegisterLink();
                  }
            return _EspIPAddressId;
                  }
            }

      /// <summary>
      /// lazy instantiation of the IPAddress descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString IPAddress
            {
         get
               {
            if (_IPAddress == null)
            {
               // Capped at 255 characters, and DefineConstraints makes it unique, so no two rows
               // can hold the same address text.
               _IPAddress = CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255);
                     _IPAddress.RegisterLink();
                  }
            return _IPAddress;
               }
            }

      /// <summary>
      /// lazy instantiation of the ReputationAuthority_Link descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReputationAuthority_Link
         {
         get
               {
            if (_ReputationAuthority_Link == null)
            {
               // A virtual column holds no stored data; its Derivation is a quoted SQL string
               // literal, which here gives the column a fixed label text.
               _ReputationAuthority_Link = CreateDescString(_ID_ReputationAuthority_Link, _CL_ReputationAuthority_Link, "ReputationAuthority_Link", 255);

               _ReputationAuthority_Link.Derivation = "'Reputation Authority'";
               }
            return _ReputationAuthority_Link;
            }
            }

      /// <summary>
      /// lazy instantiation of the ReputationAuthority_Score descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReputationAuthority_Score
         {
         get
               {
            if (_ReputationAuthority_Score == null)
            {
               // Starts from an empty SQL literal; SetReputationAuthorityVirtualColumns later
               // overwrites Text in memory with the scraped score.
               _ReputationAuthority_Score = CreateDescString(_ID_ReputationAuthority_Score, _CL_ReputationAuthority_Score, "ReputationAuthority_Score", 255);

               _ReputationAuthority_Score.Derivation = "''";
               }
            return _ReputationAuthority_Score;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Accepted descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Accepted
         {
         get
               {
            if (_ReturnPath_Accepted == null)
            {
               // Like the other ReturnPath columns apart from Link and Score, this one only gets
               // the empty literal, and no method in this class assigns its Text.
               _ReturnPath_Accepted = CreateDescString(_ID_ReturnPath_Accepted, _CL_ReturnPath_Accepted, "ReturnPath_Accepted", 255);

               _ReturnPath_Accepted.Derivation = "''";
               }
            return _ReturnPath_Accepted;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Complaints descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Complaints
         {
         get
               {
            if (_ReturnPath_Complaints == null)
            {
               _ReturnPath_Complaints = CreateDescString(_ID_ReturnPath_Complaints, _CL_ReturnPath_Complaints, "ReturnPath_Complaints", 255);

               _ReturnPath_Complaints.Derivation = "''";
               }
            return _ReturnPath_Complaints;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_External descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_External
         {
         get
               {
            if (_ReturnPath_External == null)
            {
               _ReturnPath_External = CreateDescString(_ID_ReturnPath_External, _CL_ReturnPath_External, "ReturnPath_External", 255);

               _ReturnPath_External.Derivation = "''";
               }
            return _ReturnPath_External;
               }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_LastTrapDate descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_LastTrapDate
         {
         get
               {
            if (_ReturnPath_LastTrapDate == null)
            {
               _ReturnPath_LastTrapDate = CreateDescString(_ID_ReturnPath_LastTrapDate, _CL_ReturnPath_LastTrapDate, "ReturnPath_LastTrapDate", 255);

               _ReturnPath_LastTrapDate.Derivation = "''";
               }
            return _ReturnPath_LastTrapDate;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Link descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Link
         {
         get
               {
            if (_ReturnPath_Link == null)
            {
               _ReturnPath_Link = CreateDescString(_ID_ReturnPath_Link, _CL_ReturnPath_Link, "ReturnPath_Link", 255);

               // Fixed label text, paired with GetUrl_ReturnPath in the same way that
               // ReputationAuthority_Link pairs with GetUrl_ReputationAuthority.
               _ReturnPath_Link.Derivation = "'Return Path'";
               }
            return _ReturnPath_Link;
            }
      }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Risk descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Risk
            {
         get
                  {
            if (_ReturnPath_Risk == null)
            {
               _ReturnPath_Risk = CreateDescString(_ID_ReturnPath_Risk, _CL_ReturnPath_Risk, "ReturnPath_Risk", 255);

               _ReturnPath_Risk.Derivation = "''";
               }
            return _ReturnPath_Risk;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Score descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Score
         {
         get
               {
            if (_ReturnPath_Score == null)
            {
               // Filled in memory by SetReturnPathVirtualColumns after the lookup page has been
               // scraped.
               _ReturnPath_Score = CreateDescString(_ID_ReturnPath_Score, _CL_ReturnPath_Score, "ReturnPath_Score", 255);

               _ReturnPath_Score.Derivation = "''";
               }
            return _ReturnPath_Score;
               }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Trap descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Trap
         {
         get
               {
            if (_ReturnPath_Trap == null)
            {
               _ReturnPath_Trap = CreateDescString(_ID_ReturnPath_Trap, _CL_ReturnPath_Trap, "ReturnPath_Trap", 255);

               _ReturnPath_Trap.Derivation = "''";
               }
            return _ReturnPath_Trap;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Unknown descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Unknown
            {
         get
                  {
            if (_ReturnPath_Unknown == null)
            {
               _ReturnPath_Unknown = CreateDescString(_ID_ReturnPath_Unknown, _CL_ReturnPath_Unknown, "ReturnPath_Unknown", 255);

               _ReturnPath_Unknown.Derivation = "''";
               }
            return _ReturnPath_Unknown;
                  }
            }

      /// <summary>
      /// lazy instantiation of the ReturnPath_Volume descriptor
      /// </summary>
      [VirtualColumnDescriptor]
      public ExtCore_DescString ReturnPath_Volume
         {
         get
               {
            if (_ReturnPath_Volume == null)
            {
               _ReturnPath_Volume = CreateDescString(_ID_ReturnPath_Volume, _CL_ReturnPath_Volume, "ReturnPath_Volume", 255);

               _ReturnPath_Volume.Derivation = "''";
               }
            return _ReturnPath_Volume;
               }
            }

      #endregion Descriptors

      /// <summary>
      /// SERVICE constructor for the SQL class
      /// </summary>
      public TrlCore_SqlTable_EspIPAddress(TrlCore_Context context) : base (context)
      {
         // SERVICE constructor
      }

      /// <summary>
      /// INITIALIZING constructor for a SqlTable with a selected fields and where clause built
      /// </summary>
      /// <param name="context"></param>
      /// <param name="flgSelect"></param>
      public TrlCore_SqlTable_EspIPAddress(TrlCore_Context context, bool flgSelect) 
         : base (context, flgSelect)
      {
         // INITIALIZING constructor 
         }

      /// <summary>
      /// SERVICE constructor with a different SQL database for the SQL class
      /// </summary>
      public TrlCore_SqlTable_EspIPAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
         : base (context, sqldatabase)
      {
         // SERVICE constructor with a different SQL database
      }

      /// <summary>
      /// INITIALIZING constructor with a different SQL database with selected fields and where clause built
      /// </summary>
      /// <param name="context"></param>
      /// <param name="sqldatabase"></param>
      /// <param name="flgSelect"></param>
      public TrlCore_SqlTable_EspIPAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
         : base(context, sqldatabase, flgSelect)
         {
         // INITIALIZING constructor with a different SQL database
         }

      /// <summary>
      /// this function creates the DescriptorList that is used to create the table (if needed), insert data into the table, etc.
      /// </summary>
      /// <remarks>
      /// This function primarily defines the batch insert conditions (used in LOADING)
      /// </remarks>
      public override void CreateDescriptors()
         {
         // empty function
         }

      /// <summary>
      /// This primes the table extension object.
      /// </summary>
      public override void CreateTableExtension()
         {
         // Only asks the global registry when no extension is attached, so repeated calls do not
         // request it again.
         if (_TableExtension == null)
            {
            context.global.TableExtensions.GetInstance_EspIPAddress(this);
            }
         }

      public override void DefineConstraints()
      {
         DefineConstraint_Unique(IPAddress);
         // TB046382 and CL046385 are the TableName and EspId column name set in
         // TrlCore_SqlTable_ESP, so every EspId here must exist in that table.
         DefineConstraint_Foreign(EspId, "TB046382", "CL046385");
      }

      [ExtCore.AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
         // Returns all public properties, descriptors included, and both public and non-public
         // instance fields; static members such as _StaticData and the constants are left out
         // because BindingFlags.Static is not requested.
         return (
         GetType().GetProperties(),
         GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
         );
      }
      /// <summary>
      /// Appends IPAddress.Text unchanged to the lookup address; reading IPAddress creates the
      /// descriptor first if needed.
      /// </summary>
      public string GetUrl_ReputationAuthority()
      {
        return "http://www.reputationauthority.org/lookup.php?ip=" + IPAddress.Text;
      }
      public string GetUrl_ReturnPath()
      {
        return "https://www.senderscore.org/lookup.php?lookup=" + IPAddress.Text;
      }

      [ExtCore.AutoUpdate]
      [JoinInner, JoinLinkage("EspId", "EspId"), JoinTableReference("sqlesp")]
      public TrlCore_SqlTable_ESP Join_ESP()
      {
         // Each instance may join ESP only once; a second call throws instead of replacing sqlesp.
         if (sqlesp != null)
         {
            throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EspIPAddress.CS", "Join_ESP", 381);
         }

         // Creates the ESP table on the same context, then joins this table's EspId to ESP's
         // EspId, matching the JoinLinkage attribute above.
         sqlesp = new TrlCore_SqlTable_ESP(context);
         Join(sqlesp, EspId, sqlesp.EspId);
         return (sqlesp);
      }
      /// <summary>
      /// Stays null until Join_ESP runs; SetDefaultOrder dereferences it.
      /// </summary>
      public TrlCore_SqlTable_ESP sqlesp = null; // contextually joins a source table to its corresponding target within the current object's (or local) database.

      public override void SetDefaultOrder()
      {
         // Orders by ESP name, then by address text, then by identity to break ties; Join_ESP must
         // run first, otherwise sqlesp is null and this throws NullReferenceException.
         SetOrder(sqlesp.EspName, IPAddress, EspIPAddressId);
      }
      public void SetReputationAuthorityVirtualColumns()
      {
        ExtCore_WebClient wc;
        String str;
        byte [] by;
        UTF8Encoding ue = new UTF8Encoding();
        // Any download exception ends the method quietly and leaves ReputationAuthority_Score
        // unchanged.
        wc = new ExtCore_WebClient(context);
        str = GetUrl_ReputationAuthority();
        try
        {
          by = wc.DownloadData(str);
        }
        catch (Exception)
        {
          return;
        }
        String s = ue.GetString(by);
        // The score is taken from the characters just before the first "/100" in the page,
        // starting after a '>' found at most four positions back.
        int start = s.IndexOf("/100");
        if (start == -1)
        {
          return;
        }
        // Begins four characters before "/100"; the negative check keeps s[start] in range when
        // "/100" sits within the first four characters.
        start -= 4;
        if (start < 0)
        {
          return;
        }
        int size = 3;
        // Each miss moves one position right and shrinks the length by one; for ">87/100" with
        // "/100" at p, p-4 is not '>', so start becomes p-3 with size 2, then '>' matches there.
        if (s[start] != '>')
        {
          start++;
          size--;
        }
        // A second miss allows one digit: for ">5/100", start ends at p-2 with size 1; if no '>'
        // is found at all, the single character before "/100" is still taken.
        if (s[start] != '>')
        {
          start++;
          size--;
        }
        // Skips the '>' itself, so in the ">87/100" case Substring(p-2, 2) yields "87", and
        // ">100/100" yields "100".
        start++;
        ReputationAuthority_Score.Text = s.Substring(start, size);
      }
      public void SetReturnPathVirtualColumns()
      {
        ExtCore_WebClient wc;
        String str;
        byte[] by;
        UTF8Encoding ue = new UTF8Encoding();
        // Same download and failure handling as SetReputationAuthorityVirtualColumns, so an error
        // leaves ReturnPath_Score unchanged.
        wc = new ExtCore_WebClient(context);
        str = GetUrl_ReturnPath();
        try
        {
          by = wc.DownloadData(str);
        }
        catch (Exception)
        {
          return;
        }
        String s = ue.GetString(by);
        int start = s.IndexOf("sendersnumber");
        if (start == -1)
        {
          return;
        }
        // "sendersnumber" is 13 characters long, so adding 20 lands 7 characters past its end,
        // where the score digits are expected to begin.
        start += 18+2;
        int iTemp1 = start;
        // Needs at least four characters from start, which keeps s[start+2] and a three-character
        // Substring within the string.
        if (start + 4 > s.Length)
        {
          return;
        }
        int size;
        // The length is the number of characters before the next '<': if the token is at 100,
        // start is 120, and '<' at 121 gives size 1, '<' at 122 gives size 2, otherwise 3.
        if (s[start+1] == '<')
        {
          size = 1;
        }
        else if (s[start + 2] == '<')
        {
          size = 2;
        }
        else
        {
          size = 3;
        }
        // iTemp1 equals start here, so this reads size characters from the first digit position.
        ReturnPath_Score.Text = s.Substring(iTemp1, size);
      }
      /// <summary>
      /// sets the information for the SqlTable -- primarily the table info from the DbDictionary
      /// </summary>
      public override void SetTableInfo()
         {
         // make sure we're put in the license database
         if (context.global.sqldatabasePrimary?.IsLicense != true)
            {
            // The ?. makes a null primary database compare as not-true as well, so the table moves
            // to the license database unless the primary one is itself a license database.
            sqldatabase = context.global.sqldatabaseLicense;
            }
         TableName = "TB046383";
         TableId = 46383;
         ViewName = "viewESPIPAddress";
         DisplayName = "ESP IP Address";
         SymbolicName = "ESPIPAddress";

         TriggersSupplied = true;
         RegisteredDatabasesOnly = true;
         // Combined with RegisteredDatabasesOnly, this limits the table to databases registered as
         // "License".
         RegisterDatabase("License");

         // this statement must be last!
         SqlInitialize();
         }
   }
}
