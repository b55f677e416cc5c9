/*
 * Groups alternative token phrases, each one an ExtCore_MatchEntry, and tests a speech sentence
 * against them in order. A static constructor builds one shared set per comparison or name-part
 * keyword, and each static Matches_ method forwards to the Matches of its set. Matches asks the
 * sentence to inspect the tokens of each entry. On the first entry accepted it tells the sentence
 * to skip the inspected tokens; when nothing is accepted the out entry is null. Instances built
 * with a context pass it to every entry they create.
 */
using System.Collections.Generic;

namespace ExtCore
{
public class ExtCore_MatchSet
{
	public ExtCore_Context    context;

	/// <summary>
	/// These are shared by all callers for the life of the process. The references are readonly but
	/// their MatchEntries lists are not, so adding entries to one changes matching everywhere.
	/// </summary>
	public static readonly ExtCore_MatchSet matchsetAnyNamePart;
	public static readonly ExtCore_MatchSet matchsetBeginsWith;
	public static readonly ExtCore_MatchSet matchsetContains;
	public static readonly ExtCore_MatchSet matchsetEqual;
	public static readonly ExtCore_MatchSet matchsetWithContributions;
	public static readonly ExtCore_MatchSet matchsetFirstName;
	public static readonly ExtCore_MatchSet matchsetMiddleName;
	public static readonly ExtCore_MatchSet matchsetLastName;

	public static readonly ExtCore_MatchSet matchsetGreaterThan;
	public static readonly ExtCore_MatchSet matchsetGreaterThanOrEqual;
	public static readonly ExtCore_MatchSet matchsetLessThan;
	public static readonly ExtCore_MatchSet matchsetLessThanOrEqual;

	/// <summary>
	/// Matches tries entries in the order of this list.
	/// </summary>
	public List<ExtCore_MatchEntry> MatchEntries = new List<ExtCore_MatchEntry>();

	/// <summary>
	/// These shared sets use the parameterless constructor, so their context, and the context of
	/// each entry they create, is null.
	/// </summary>
	static ExtCore_MatchSet()
	{
		matchsetAnyNamePart = new ExtCore_MatchSet();
		// Entries are tried in the order defined here, and in each set a longer phrase comes ahead
		// of the shorter phrases it starts with, for example "any name part" before "any name" and
		// "name part" before "name".
		matchsetAnyNamePart.DefineEntry("any",      "name", "part");
		matchsetAnyNamePart.DefineEntry("any",      "name");
		matchsetAnyNamePart.DefineEntry("name",     "part");
		matchsetAnyNamePart.DefineEntry("name");
		
		matchsetBeginsWith = new ExtCore_MatchSet();
		matchsetBeginsWith.DefineEntry("begins", "with");
		
		matchsetContains = new ExtCore_MatchSet();
		matchsetContains.DefineEntry("contains");
		
		// Word and symbol forms are just separate entries, so a new synonym needs only one more
		// DefineEntry call in this constructor.
		matchsetEqual = new ExtCore_MatchSet();
		matchsetEqual.DefineEntry("equal", "to");
		matchsetEqual.DefineEntry("equal");
		matchsetEqual.DefineEntry("equals");
		matchsetEqual.DefineEntry("=");
		
		matchsetFirstName = new ExtCore_MatchSet();
		matchsetFirstName.DefineEntry("first", "name");
		matchsetFirstName.DefineEntry("firstname");
		
		// "greater than" and "greater than or equal" are separate sets, so a caller that tests
		// both decides which one is tried first.
		matchsetGreaterThan = new ExtCore_MatchSet();
		matchsetGreaterThan.DefineEntry("greater", "than");
		matchsetGreaterThan.DefineEntry(">");
		
		matchsetGreaterThanOrEqual = new ExtCore_MatchSet();
		matchsetGreaterThanOrEqual.DefineEntry("greater", "than", "or", "equal", "to");
		matchsetGreaterThanOrEqual.DefineEntry("greater", "than", "or", "equal");
		matchsetGreaterThanOrEqual.DefineEntry(">=");
		
		matchsetLastName = new ExtCore_MatchSet();
		matchsetLastName.DefineEntry("last", "name");
		matchsetLastName.DefineEntry("lastname");

		matchsetLessThan = new ExtCore_MatchSet();
		matchsetLessThan.DefineEntry("less", "than");
		matchsetLessThan.DefineEntry("<");
		
		matchsetLessThanOrEqual = new ExtCore_MatchSet();
		matchsetLessThanOrEqual.DefineEntry("less", "than", "or", "equal", "to");
		matchsetLessThanOrEqual.DefineEntry("less", "than", "or", "equal");
		matchsetLessThanOrEqual.DefineEntry("<=");
		
		matchsetMiddleName = new ExtCore_MatchSet();
		matchsetMiddleName.DefineEntry("middle", "name");
		matchsetMiddleName.DefineEntry("middlename");
		
		// "contributions" and "donations" are one-token entries in the same set, so either word
		// selects it.
		matchsetWithContributions = new ExtCore_MatchSet();
		matchsetWithContributions.DefineEntry("contributions");
		matchsetWithContributions.DefineEntry("donations");
	}

	/// <summary>
	/// Leaves context null; the static sets are built with this constructor.
	/// </summary>
	public ExtCore_MatchSet()
	{
	}

	public ExtCore_MatchSet(ExtCore_Context context)
	{
		this.context = context;
	}

	/// <summary>
	/// Appends a new empty entry bound to this set's context and returns it so tokens can be added.
	/// The entry is already in MatchEntries before it has any tokens.
	/// </summary>
	public ExtCore_MatchEntry CreateEntry()
	{
		var matchentry = new ExtCore_MatchEntry(this.context);
		this.MatchEntries.Add(matchentry);
		return matchentry;
	}

	/// <summary>
	/// Each DefineEntry overload creates one entry holding its arguments as tokens in the given
	/// order; one to six tokens are supported.
	/// </summary>
	public void DefineEntry(string strText1)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
	}

	public void DefineEntry(string strText1, string strText2)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
		X.AddToken(strText2);
	}

	public void DefineEntry(string strText1, string strText2, string strText3)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
		X.AddToken(strText2);
		X.AddToken(strText3);
	}

	public void DefineEntry(string strText1, string strText2, string strText3, string strText4)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
		X.AddToken(strText2);
		X.AddToken(strText3);
		X.AddToken(strText4);
	}

	public void DefineEntry(string strText1, string strText2, string strText3, string strText4, string strText5)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
		X.AddToken(strText2);
		X.AddToken(strText3);
		X.AddToken(strText4);
		X.AddToken(strText5);
	}

	public void DefineEntry(string strText1, string strText2, string strText3, string strText4, string strText5, string strText6)
	{
		var X = this.CreateEntry();
		X.AddToken(strText1);
		X.AddToken(strText2);
		X.AddToken(strText3);
		X.AddToken(strText4);
		X.AddToken(strText5);
		X.AddToken(strText6);
	}

	/// <summary>
	/// Returns true with the first entry whose tokens InspectTokens reports as 0. Returns false
	/// with a null entry when no entry qualifies or the set is empty.
	/// </summary>
	public bool Matches(ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		for (int X = 0; X < this.MatchEntries.Count; X++)
		{
			matchentry = MatchEntries[X];
			if (speechsentence.InspectTokens(matchentry.Tokens) == 0) 
			{
				// Skipping happens only after an entry is accepted, so a failed Matches call skips
				// nothing.
				speechsentence.SkipInspectedTokens();
				return true;
			}
		}

		matchentry = null;
		return false;
	}

	/// <summary>
	/// The static wrappers ignore their context argument and always use the shared sets.
	/// </summary>
	public static bool Matches_AnyNamePart
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetAnyNamePart.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_BeginsWith 
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetBeginsWith.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_Contains 
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetContains.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_Equal(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetEqual.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_FirstName
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetFirstName.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_GreaterThan
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetGreaterThan.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_GreaterThanOrEqual
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetGreaterThanOrEqual.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_LastName
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetLastName.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_LessThan
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetLessThan.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_LessThanOrEqual
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetLessThanOrEqual.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_MiddleName
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetMiddleName.Matches(speechsentence, out matchentry);
	}

	public static bool Matches_WithContributions
		(ExtCore_Context context, ExtCore_SpeechSentence speechsentence, out ExtCore_MatchEntry matchentry)
	{
		return ExtCore_MatchSet.matchsetWithContributions.Matches(speechsentence, out matchentry);
	}
};
}
