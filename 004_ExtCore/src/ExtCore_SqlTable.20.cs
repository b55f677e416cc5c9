using System;
using System.Collections.Generic;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
     	/// <summary>
     	/// Replaces any clause already held in strWhere with the IN clause built from the list, so
     	/// any earlier WHERE text is discarded rather than combined. The result is both stored and
     	/// returned.
     	/// </summary>
     	public string WhereIn(ExtCore_DescInteger descint, List<int> arraylist)
        {
            strWhere = StringFromIn(context, descint, arraylist);

            return (strWhere);
        }
	
		/// <summary>
		/// Convenience form that wraps exactly two values in a list; both values are kept even when
		/// they are equal.
		/// </summary>
		public string WhereIn(ExtCore_DescInteger descint, int intValue1, int intValue2)
		{
			List<int> arraylist = new List<int>();
			arraylist.Add(intValue1);
            arraylist.Add(intValue2);

			return (WhereIn(descint, arraylist));
		}
	
		/// <summary>
		/// Builds the IN clause on its own and then hands it to WhereAnd, so it is joined to the
		/// existing strWhere instead of replacing it.
		/// </summary>
		public string WhereInAnd(ExtCore_DescInteger descint, List<int> arraylist)
    	{
        	string strRelation = StringFromIn(context, descint, arraylist);
			
			WhereAnd(strRelation);

        	// Return it.
        	return(strWhere);
      	}
	
		/// <summary>
		/// Two-value form of WhereInAnd; the values keep the order they are passed in.
		/// </summary>
		public string WhereInAnd(ExtCore_DescInteger descint, int intValue1, int intValue2)
		{
			List<int> arraylist = new List<int>();
			arraylist.Add(intValue1);
            arraylist.Add(intValue2);

			return (WhereInAnd(descint, arraylist));
		}
	
    	/// <summary>
    	/// Builds the IN clause and joins it to the existing strWhere through WhereOr, leaving the
    	/// earlier conditions in place.
    	/// </summary>
    	public string WhereInOr(ExtCore_DescInteger descint, List<int> arraylist)
    	{
        	string strRelation = StringFromIn(context, descint, arraylist);

			WhereOr(strRelation);

        	// Return it.
        	return(strWhere);
      	}
	
		/// <summary>
		/// Two-value form of WhereInOr.
		/// </summary>
		public string WhereInOr(ExtCore_DescInteger descint, int intValue1, int intValue2)
		{
			List<int> arraylist = new List<int>();
			arraylist.Add(intValue1);
            arraylist.Add(intValue2);

			return (WhereInOr(descint, arraylist));
		}
	
		/// <summary>
		/// Replaces strWhere with a bare IS NOT NULL test; this one has no parentheses, unlike
		/// WhereNull.
		/// </summary>
		public string WhereNotNull(ExtCore_DescObj descobj)
		{
			strWhere = descobj.SqlColName + " IS NOT NULL";

			return(strWhere);
		}

		/// <summary>
		/// Replaces strWhere with a parenthesised IS NULL test, dropping any clause built before
		/// it.
		/// </summary>
		public string WhereNull(ExtCore_DescObj descobj)
		{
			strWhere = "(" + descobj.SqlColName + " IS NULL)";

			return(strWhere);
		}
	
    	/// <summary>
    	/// Joins strRel to the current strWhere through StringFromOr, and stores and returns the
    	/// combined clause.
    	/// </summary>
    	public string WhereOr(string strRel)
      	{
			strWhere = StringFromOr(context, strWhere, strRel);

		   return(strWhere);		// Return it.
      	}
	
		/// <summary>
		/// Only the parameter name is passed on, so the value bound to sqlparm has to be supplied
		/// to the command separately.
		/// </summary>
		public string WhereOr(ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
		{
			strWhere = StringFromRelationOr(context, strWhere, descobj, strRel, sqlparm.ParmName, false);

			return(strWhere);		// Return it.
		}

		/// <summary>
		/// Compares one column with another column rather than with a literal, then ORs the
		/// relation onto strWhere.
		/// </summary>
		public string WhereOr(ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
		{
			strWhere = StringFromRelationOr(context, strWhere, descobj, strRel, descobj2);

			return(strWhere);		// Return it.
		}

		public string WhereOr(ExtCore_DescBool descbool, string strRel, bool flgValue)
		{
			strWhere = StringFromRelationOr(context, strWhere, descbool, strRel, flgValue);

			return(strWhere);		// Return it.
		}

		public string WhereOr(ExtCore_DescDecimal descdec, string strRel, decimal decValue)
		{
			strWhere = StringFromRelationOr(context, strWhere, descdec, strRel, decValue);

			return(strWhere);		// Return it.
		}

		public string WhereOr(ExtCore_DescInteger descint, string strRel, int intId)
		{
			strWhere = StringFromRelationOr(context, strWhere, descint, strRel, intId);

			return(strWhere);		// Return it.
		}
	
		/// <summary>
		/// Unlike WhereNotNull, this keeps the existing clause and ORs the IS NOT NULL test onto
		/// it.
		/// </summary>
		public string WhereOrNotNull(ExtCore_DescObj descobj)
		{
			string strRel = descobj.SqlColName + " IS NOT NULL";

			strWhere = StringFromOr(context, strWhere, strRel);

		   	return strWhere;		// Return it.
		}
	
		/// <summary>
		/// Unlike WhereNull, this keeps the existing clause and ORs an unparenthesised IS NULL test
		/// onto it.
		/// </summary>
		public string WhereOrNull(ExtCore_DescObj descobj)
		{
			string strRel = descobj.SqlColName + " IS NULL";

			strWhere = StringFromOr(context, strWhere, strRel);

		   	return strWhere;		// Return it.
		}

		public string WithRowLock()
		// This method returns a T-SQL string for with row lock.  Row locking may add latency to a query dependent
		// on isolation levels.  Be sure the feature of Row Locking is running on your server before using.
		{
			// The leading space lets the hint be appended straight after a table name.
			string strWithRowLock = " WITH (ROWLOCK)";

			return(strWithRowLock);
		}

		public string WrapDate(DateTime datetime)
		// This is usefull for all databse operations as well as writing an executable to hyperlink html object.
		// The order of the constructor is intentional for relying on default formats
		{
			// Only the second assignment reaches WrapDate, so the date always goes out as
			// MM/dd/yyyy; for example, 5 March 2024 becomes 03/05/2024.
			string strDate = datetime.ToString("d");
			strDate = datetime.ToString("MM/dd/yyyy");
			
			return WrapDate(strDate);
		}

		public string WrapDate(string strDate)
		// This is usefull for all databse operations as well as writing an executable to hyperlink html object.
		{
			// Trimming happens before the delimiters are added, so stray whitespace never ends up
			// inside the quotes or hashes.
			strDate = strDate.Trim();

			// Mobile takes precedence over the database type, so a mobile platform gets single
			// quotes even when the database is Access.
			if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
			// It is simpler and faster to check for Mobile first 
			{
				strDate = "'" + strDate + "'";
			}
			else
			if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
			{
				// Access date literals are delimited by hashes, for example #03/05/2024#.
				strDate = "#" + strDate + "#";	// Access is script has slightly different format
			}
			else	// By defaulting SQL Server here, we gain a bit of speed improvement for efficient databases
			{
				strDate = "'" + strDate + "'";
			}

			return(strDate);
		}

		/// <summary>
		/// The static form has no table instance and therefore no database type, so it cannot
		/// produce the Access hash form.
		/// </summary>
		public static string WrapDate_Static(ExtCore_Context context, DateTime datetime)
		// This is usefull for all databse operations as well as writing an executable to hyperlink html object.
		// The order of the constructor is intentional for relying on default formats
		{
			string strDate = datetime.ToString("d");
			// As in WrapDate, the MM/dd/yyyy value overwrites the "d" result, so the output does
			// not depend on the current culture.
			strDate = datetime.ToString("MM/dd/yyyy");
			
			return WrapDate_Static(context, strDate);
		}

		public static string WrapDate_Static(ExtCore_Context context, string strDate)
		// This is usefull for all databse operations as well as writing an executable to hyperlink html object.
		{
			strDate = strDate.Trim();

			// For Sql Server we gains a bit of speed improvement for efficient databases
			strDate = "'" + strDate + "'";

			return(strDate);
		}

		public string WrapDateTime(DateTime datetime)
		{
			// The "G" format follows the current culture, unlike the fixed MM/dd/yyyy used for
			// dates, so the text that reaches the database can differ from machine to machine.
			string strDate = datetime.ToString("G");
			
			return WrapDate(strDate);
		}
	
		public void WriteConsole(string strSource)
		// This method is intended to be used by derived objects in the ::ToLongString.
		{		
			ExtCore_Console.WriteLine(context, 
							 strSource + " -------------------------------------------------------------");

			// The row number is printed only when the identity column is selected, because
			// otherwise its Data may not be populated.
			if (descintegerIdentity.Selected)
			{
				ExtCore_Console.WriteLine(context, 
							 strSource + " - Table + " + DebugName + 
								   ", Row = " + descintegerIdentity.Data.ToString());
			}
			else
			{
				ExtCore_Console.WriteLine(context, strSource + " - Table + " + DebugName);
			}
			
			ExtCore_Console.WriteLine(context, strSource + " {");
			
			for (int i = 0; i < FieldList.Count; i++)
			{	
				ExtCore_DescObj descobj = FieldList[i];
				// Unselected fields are skipped, so the dump shows only the columns that were
				// read.
				if (descobj.Selected == true)
				{
	                descobj.WriteConsole(strSource);
				}	
			}

			ExtCore_Console.WriteLine(context, strSource + " }");
		}
	
		public void XmrCancelRecordDeployment()
		// This method is used by an applications' partial class to extend the library functionality.
		{
			dataprovider.CancelRecordDeployment();
		}
	
		public void XmrCreateRecord()
		{
			dataprovider.CreateRecord();
		}
	
		public void XmrDeployRecord()
		// This method issues a command to the child data provider to save the record to the wrapper.
		{
			// The indexes are updated after the provider has deployed the record, so they are
			// built from the saved values.
			dataprovider.DeployRecord();
            
            // Now update all the indexes
            DeployRecord_UpdateIndexes();
        }
	
		public void XmrDeployRecord(int intRow)
		{
			// Same as the parameterless XmrDeployRecord, but for a given row; the indexes are
			// updated afterwards in the same way.
			dataprovider.DeployRecord(intRow);

            // Now update all the indexes
            DeployRecord_UpdateIndexes();
        }

	
		public virtual string XmrGetDetailText()
		// This method returns a detailed text description of ExtCore_SqlRecord for the row that is currently 
		// selected.
		{
            return XmrGetDetailText(datarecordCurrent);
        }
	
		public virtual string XmrGetDetailText(ExtCore_DataRecord rcdBase)
		// This method returns a detailed text description of ExtCore_SqlRecord specified by the data record interface.
		{
			// If these events were handled then we can return.
			if (this.EventHandler_GetDetailText != null)
	    	{
				// A registered handler takes precedence, and its result is returned unchanged.
				return(this.EventHandler_GetDetailText(rcdBase));
			}

			// It is an error if one of the following event handlers have not been registered.
			// -- Event Handler   GetDetailText(ExtCore_DataRecord rcdBase).        
			return(ExtCore_Debug.GetSourceLoc() + 
				" - either a GetDetailText event handler should be registered or this method should be overridden.");
		}

		public virtual string XmrGetDisplayText()
		// This method returns a display text description of ExtCore_SqlRecord for the row that is currently 
		// selected.
		{
            return XmrGetDisplayText(datarecordCurrent);
        }
	
		public virtual string XmrGetDisplayText(ExtCore_DataRecord rcdBase)
		// This method returns a display text description of ExtCore_SqlRecord using the passed data record interface.
		{
			// If these events were handled then we can return.
			if (this.EventHandler_GetDisplayText != null)
	    	{
				return(this.EventHandler_GetDisplayText(rcdBase));
			}

			// It is an error if one of the following event handlers have not be registered.
			// -- Event Handler   GetDisplayText(ExtCore_DataRecord rcdBase)
			
			return(ExtCore_Debug.GetSourceLoc() + 
					" - either a GetDisplayText event handler should be registered or this method should be overridden.");
		}
	
		public void XmrSetOrder(ExtCore_DescObj descobj)
		// This sets the internal order for the record data-provider.
		{
			// Every overload builds a new list, so each call replaces the previous order instead
			// of adding to it; the list order is the sort priority.
			XmrOrderList = new List<ExtCore_DescObj>();
			
			XmrOrderList.Add(descobj);
		}
	
		public void XmrSetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		// This sets the internal order for the record data-provider.
		{
			XmrOrderList = new List<ExtCore_DescObj>();
			XmrOrderList.Add(descobj1);
			XmrOrderList.Add(descobj2);
		}

		public void XmrSetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
		// This sets the internal order for the record data-provider.
		{
			XmrOrderList = new List<ExtCore_DescObj>();
			XmrOrderList.Add(descobj1);
			XmrOrderList.Add(descobj2);
			XmrOrderList.Add(descobj3);
		}
	
		public void XmrSetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
		// This sets the internal order for the record data-provider.
		{
			XmrOrderList = new List<ExtCore_DescObj>();
			XmrOrderList.Add(descobj1);
			XmrOrderList.Add(descobj2);
			XmrOrderList.Add(descobj3);
			XmrOrderList.Add(descobj4);
		}

		public void XmrSetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
		// This sets the internal order for the record data-provider.
		{
			XmrOrderList = new List<ExtCore_DescObj>();
			XmrOrderList.Add(descobj1);
			XmrOrderList.Add(descobj2);
			XmrOrderList.Add(descobj3);
			XmrOrderList.Add(descobj4);
			XmrOrderList.Add(descobj5);
		}

		public void XmrSetOrder(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
		// This sets the internal order for the record data-provider.
		{
			XmrOrderList = new List<ExtCore_DescObj>();
			XmrOrderList.Add(descobj1);
			XmrOrderList.Add(descobj2);
			XmrOrderList.Add(descobj3);
			XmrOrderList.Add(descobj4);
			XmrOrderList.Add(descobj5);
			XmrOrderList.Add(descobj6);
		}
	}
}
