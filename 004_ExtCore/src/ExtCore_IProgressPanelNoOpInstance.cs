/*
 * Supplies do-nothing versions of the progress bar and progress panel interfaces for callers that
 * need one but show no progress. Setters store values that can be read back, while Initialize,
 * Reset and PerformStep ignore their arguments and change nothing.
 */
namespace ExtCore
{
public class ExtCore_IProgressBarControlSetNoOpInstance : ExtCore_IProgressBarControlSet
{
	public int Maximum { get; set; }

	public int Minimum { get; set; }

	public int Step { get; set; }

	public string Text { get; set; }

	public int Value { get; set; }

	public void Initialize(string strText, int intMax)
	{
	}

	public void Reset(int intMax)
	{
	}

	public void PerformStep()
	{
	}

	public void PerformStep(string strMessage)
	{
	}
};
}

namespace ExtCore
{
public class ExtCore_IProgressPanelNoOpInstance : ExtCore_IProgressPanel
{
	/// <summary>
	/// Always false, so a loop that polls this panel for cancellation runs to completion.
	/// </summary>
	public bool CancelFlag { get { return false; } }

	public int Maximum { get; set; }

	public int Minimum { get; set; }

	public int Step { get; set; }

	public string Text { get; set; }

	public int Value { get; set; }

	public void Initialize(string strText, int intMax)
	{
	}

	public void Reset(int intMax)
	{
	}

	public void PerformStep()
	{
	}

	public void PerformStep(string strMessage)
	{
	}
};
}
