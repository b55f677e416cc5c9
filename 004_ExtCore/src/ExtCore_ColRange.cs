// Ext.ExtCore/ExtCore/ExtCore_ColRange.cs

//<part of="Ext.ExtCore.DLL" />

using System;

namespace ExtCore
{
/// <summary>
/// An inclusive column range, readable as 1-based columns or as 0-based offsets. Every getter
/// throws until one of the Set methods has stored a range.
/// </summary>
public class ExtCore_ColRange
{
	// ==============================================================
	//						Public Vars
	// ==============================================================

	public ExtCore_Context context;
	/// <summary>
	/// Stays true until a Set method succeeds, and is what makes every property getter throw before
	/// that.
	/// </summary>
	private bool NullValue = true;
	/// <summary>
	/// The range is stored as 0-based inclusive offsets. Width is Limit minus Base plus one, so a
	/// width of 0 means Limit is Base minus one.
	/// </summary>
	private int BaseOffsetActual;
	private int LimitOffsetActual;
	private int WidthActual;

	// ==============================================================
	//						Construction Section
	// ==============================================================

	public ExtCore_ColRange(ExtCore_Context context)
	{
		this.context = context;
		return;
	}

	/// <summary>
	/// Takes 1-based columns. For example, base 3 and limit 7 give offsets 2 to 6 and a width of 5.
	/// </summary>
	public ExtCore_ColRange(
		ExtCore_Context context,
		int intColBase,
		int intColLimit
	)
	{
		this.context = context;

		this.SetUsingCol_Limit(intColBase, intColLimit);

		return;
	}

	// ==============================================================
	//						Property Section
	// ==============================================================

	public int BaseCol
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access BaseCol, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.BaseCol), 16);
			}

			// For columns 3 to 7, BaseCol is 3 and the matching BaseOffset is 2.
			return (BaseOffsetActual + 1);
		}
	}

	public int BaseOffset
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access BaseOffset, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.BaseOffset), 25);
			}

			return (BaseOffsetActual);
		}
	}

	public int LimitCol
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access LimitCol, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.LimitCol), 35);
			}

			return (LimitOffsetActual + 1);
		}
	}

	public int LimitOffset
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access LimitOffset, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.LimitOffset), 44);
			}

			return (LimitOffsetActual);
		}
	}

	public int NextCol
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access NextCol, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.NextCol), 54);
			}

			// NextCol is the column just past the limit. For columns 3 to 7 it is 8, and
			// NextOffset is 7.
			return (LimitOffsetActual + 2);
		}
	}

	public int NextOffset
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access NextOffset, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.NextOffset), 63);
			}

			return (LimitOffsetActual + 1);
		}
	}

	public int PriorCol
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access PriorCol, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.PriorCol), 72);
			}

			return (BaseOffsetActual);
		}
	}

	public int PriorOffset
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access PriorOffset, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.PriorOffset), 81);
			}

			// For columns 3 to 7, PriorCol is 2 and PriorOffset is 1. PriorOffset is -1 when the
			// range starts at offset 0.
			return (BaseOffsetActual - 1);
		}
	}

	public int Width
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access Width, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.Width), 90);
			}

			return (WidthActual);
		}
	}

	public int WidthPreceding
	{
		get
		{
			if (this.NullValue)
			{
				throw new ExtCore_Exception("Attempt to access WidthPreceding, but column data has not been set.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.WidthPreceding), 100);
			}

			// The number of columns before the range equals its base offset. For columns 3 to 7
			// that is 2.
			return (BaseOffsetActual);
		}
	}

	// ==============================================================
	//						Public Instance Section
	// ==============================================================

	/// <summary>
	///		Applies the limit to the supplied length.
	///		If the remaining length would exceed the limit, then the 
	///		adjusted width is returned instead.
	/// </summary>
	/// <param name="intCol">Required.</param>
	/// <param name="intLen">Required.</param>
	/// <returns>Length that does not exceed the underlying <see cref="ExtCore_ColRange_Col"/>.</returns>
	/// <history>
	///		2015/03/25, BP, Version 2015.84.
	///			Created from copy / paste of
	///			Ext/XRange_Col.AdjustedLengthAsNeeded.
	/// </history>
	public int AdjustLengthAsNeeded(int intCol, int intLen)
	{
		// intCol is compared with LimitOffset, so it must be an offset. For example, with a limit
		// offset of 6, an offset of 4 and a length of 10, the length becomes 3. If intCol is
		// already past the limit, the result is zero or negative.
		if (intCol + intLen - 1 > this.LimitOffset)
		{
			intLen = this.LimitOffset - intCol + 1;
		}
		return intLen;
	}

	/// <summary>
	///		Applies the limit to the supplied length.
	///		If the remaining length would exceed the limit, then the 
	///		adjusted width is returned instead.
	/// </summary>
	/// <returns>Length that does not exceed the underlying <see cref="ExtCore_ColRange_Col"/>.</returns>
	/// <history>
	///		2015/03/25, BP, Version 2015.84.
	///			Created from copy / paste of
	///			Ext/XRange_Col.AdjustedLengthAsNeeded.
	/// </history>
	public static int AdjustLengthAsNeeded(
		ExtCore_Context context,
		int intCol,
		int intLen,
		int intColLimit
	)
	{
		// intCol and intColLimit must use the same base. For example, column 5 with length 4 and
		// limit 6 gives 2, and column 8 with limit 6 gives -1.
		if (intCol + intLen - 1 > intColLimit)
		{
			intLen = intColLimit - intCol + 1;
		}
		return intLen;
	}



	/// <renew>OK.2011</renew>
	public void SetUsingCol_Limit(int intBase, int intLimit)
	{
		// Both columns are shifted down by one to become offsets, so column 1 is offset 0.
		this.SetUsingOffset_Limit(intBase - 1, intLimit - 1);
	}

	/// <renew>OK.2011</renew>
	public void SetUsingCol_Width(int intBase, int intWidth)
	{
		this.SetUsingOffset_Width(intBase - 1, intWidth);
	}

	/// <renew>OK.2011</renew>
	public void SetUsingOffset_Limit(int intBase, int intLimit)
	{
		if (intBase < 0)
		{
			throw new ExtCore_Exception($"intBase={intBase}, intLimit={intLimit}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.SetUsingOffset_Limit), 154);
		}

		// A limit one below the base gives a width of 0 and is accepted. Anything lower throws.
		int intWidth = intLimit - intBase + 1;
		if (intWidth < 0)
		{
			throw new ExtCore_Exception($"intBase={intBase}, intLimit={intLimit}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.SetUsingOffset_Limit), 158);
		}

		// The fields are written only after both checks pass, so a rejected call leaves any
		// earlier range unchanged.
		this.BaseOffsetActual = intBase;
		this.LimitOffsetActual = intLimit;
		this.WidthActual = intWidth;

		this.NullValue = false;
	}

	/// <renew>OK.2011</renew>
	public void SetUsingOffset_Width(int intBase, int intWidth)
	{
		if (intBase < 0)
		{
			throw new ExtCore_Exception($"intBase={intBase}, intWidth={intWidth}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.SetUsingOffset_Width), 172);
		}
		if (intWidth < 0)
		{
			throw new ExtCore_Exception($"intBase={intBase}, intWidth={intWidth}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.SetUsingOffset_Width), 175);
		}

		// For example, base offset 2 with width 5 gives limit offset 6. Width 0 gives limit offset
		// 1, one below the base.
		int intLimit = intBase + intWidth - 1;

		this.BaseOffsetActual = intBase;
		this.LimitOffsetActual = intLimit;
		this.WidthActual = intWidth;

		this.NullValue = false;
	}

	/// <renew>OK.2011</renew>
	public void VerifyOffsetWithinRange(int intOffset)
	{
		// Both bounds are inclusive and read through the properties, so an unset range throws
		// first. A zero-width range rejects every offset.
		if (intOffset < this.BaseOffset)
		{
			throw new ExtCore_Exception($"intOffset < BaseOffset - intOffset={intOffset}, BaseOffset={BaseOffset}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.VerifyOffsetWithinRange), 189);
		}
		if (intOffset > this.LimitOffset)
		{
			throw new ExtCore_Exception($"intOffset > LimitOffset - intOffset={intOffset}, LimitOffset={LimitOffset}", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ColRange.CS", nameof(ExtCore_ColRange.VerifyOffsetWithinRange), 191);
		}
	}
}
}
