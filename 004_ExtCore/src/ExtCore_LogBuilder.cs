/*
 * Gathers log lines in one buffer up to an optional line limit and counts errors and warnings,
 * with ToString returning the text gathered so far.
 */
using System.Text;

namespace ExtCore
{
public class ExtCore_LogBuilder
{
	public int ErrorCount;
	public int LineCount;
	/// <summary>
	/// Zero means no limit; otherwise lines past this count are dropped.
	/// </summary>
	public int MaxLines;
	public int WarningCount;

	private StringBuilder sb = new StringBuilder(64000);

	public ExtCore_LogBuilder()
	{
	}

	public void AppendError(string strLine)
	{
		this.AppendLine(strLine);
		// This is counted even when AppendLine dropped the line because of the limit, so
		// ErrorCount can exceed the lines shown; WarningCount behaves the same way.
		ErrorCount++;
	}

	public void AppendLine(string strLine)
	{
		if (this.MaxLines != 0 && this.LineCount >= this.MaxLines)
			return;

		this.sb.AppendLine(strLine);
		this.LineCount++;

		// This runs on the call that reaches the limit, for example the third line when MaxLines
		// is 3. A notice goes at the top of the buffer and a closing note at the end. Later calls
		// return at the check above, so this runs once until Clear.
		if (this.MaxLines != 0 && this.LineCount == this.MaxLines)
		{
			this.sb.Insert
				(0,
				 "---------------------------------------------------------------------------------------------\n" +
				 string.Format("Note: Logging of messages was terminated after the MaxLines value of {0} was reached.\n", this.MaxLines) +
				 "---------------------------------------------------------------------------------------------\n\n", 1);
			this.sb.AppendLine(string.Format("-- Reached LogBuilder MaxLines setting of {0}, no further logging will occur.", this.MaxLines));
		}
	}

	public void AppendWarning(string strLine)
	{
		this.AppendLine(strLine);
		this.WarningCount++;
	}

	public void Clear()
	{
		// MaxLines is kept, so the limit still applies after clearing.
		this.sb.Clear();
		this.ErrorCount   = 0;
		this.LineCount    = 0;
		this.WarningCount = 0;
	}

	public override string ToString()
	{
		return this.sb.ToString();
	}
};
}
