/*
 * Holds one phrase as an ordered list of tokens, and TokenString joins the tokens with single
 * spaces.
 */
using System.Collections.Generic;
using System.Text;

namespace ExtCore
{
public class ExtCore_MatchEntry
{
	public ExtCore_Context context;
	public List<string> Tokens = new List<string>();

	public string TokenString { get { return this.GetTokenString(); } }

	public ExtCore_MatchEntry(ExtCore_Context context)
	{
		this.context = context;
	}

	public void AddToken(string strToken)
	{
		Tokens.Add(strToken);
	}

	public string GetTokenString()
	{
		var sb = new StringBuilder();

		// Spaces go only between tokens: ["greater", "than"] gives "greater than", and no tokens
		// give no text.
		for (int X = 0; X < this.Tokens.Count; X++)
		{
			if (X != 0) sb.Append(" ");
			sb.Append(this.Tokens[X]);
		}

		return sb.ToString();
	}
};
}
