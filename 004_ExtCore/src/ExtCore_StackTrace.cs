// StackTrace class, contains information about what is being stack traced and overrides the functionality to output the stack trace with header data.
// This stack-tace is a light-weight version of the C# StackTrace class.

using System.Diagnostics;
namespace ExtCore
{
	// Object to store stack trace functions
	public class ExtCore_StackTrace : StackTrace
	{
		public ExtCore_Context context; // The ExtCore context that is calling this stack

		// Constructor
		public ExtCore_StackTrace(ExtCore_Context context)
		{
			this.context = context; // Store off the ExtCore context that is calling this stack
		}

		// Method to get the header stack trace
		public string GetFormattedTrace()
		{
			// Each frame line starts with a newline, so the result begins with one and is empty
			// when there are no frames.
			string strTrace = ""; // Header stack trace result

			// Frames come from the point where this object was constructed, not from where this
			// method is called, so the constructor itself is part of the trace.
			foreach (StackFrame frame in base.GetFrames())
			{
				// Add the frame to the stack trace
				strTrace += "\nat " + frame.GetMethod()?.ToString() + " in " + frame.GetFileName() + ":line " + frame.GetFileLineNumber().ToString();
			}
			;

			// Return the finished stack trace string
			return strTrace;
		}
	}
}
