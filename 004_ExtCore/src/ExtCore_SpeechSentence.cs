/*
 * Turns one command string into tokens and reads those tokens as a command name, amount
 * comparisons, date ranges and description filters. Parse stores the text and resets the shared
 * cursor NextCharIndex. GetToken reads forward from that cursor, cutting words at spaces, hyphens
 * and commas and lowercasing words by default. InspectToken and InspectTokens read ahead, record
 * where they stopped in NextCharAfterInspectionIndex and put the cursor back, and
 * SkipInspectedTokens then moves the cursor to where the read-ahead stopped. Each Process_ method
 * reads tokens in order and gives its results through out parameters, with strError set when
 * something fails. Parse must run before any token is read.
 */
using System;
using System.Collections.Generic;


namespace ExtCore
  {
  /// <summary>
  /// Holds one command string and a single character cursor into it. Every token-reading method
  /// either moves that cursor or saves and restores it, so an instance works through one sentence
  /// at a time.
  /// </summary>
  public class ExtCore_SpeechSentence
    {
    /// <summary>
    /// Passed on to the number parsers, the date range builders and the match set checks.
    /// </summary>
    public ExtCore_Context context;
    public ExtCore_SpeechContext speechcontext;
    /// <summary>
    /// Taken from context.global when the object is built; GetCommand looks up the command in it.
    /// </summary>
    public ExtCore_SpeechDefinition speechdefinition;
    public List<string> MatchList;
    /// <summary>
    /// Index of the next unread character in Input. It equals Input.Length once the whole string
    /// has been read, and GetToken returns null from then on.
    /// </summary>
    public int NextCharIndex;
    /// <summary>
    /// Cursor position where the last InspectToken or InspectTokens call stopped reading.
    /// SkipInspectedTokens copies it into NextCharIndex to accept the tokens that were looked at.
    /// </summary>
    public int NextCharAfterInspectionIndex;
    public string Error;
    /// <summary>
    /// Set only by Parse; no tokens are stored ahead of time, and each GetToken call cuts the next
    /// one from this string.
    /// </summary>
    public string Input;
    /// <summary>
    /// The token most recently returned by GetToken, or null after the end was reached. A
    /// read-ahead also changes it, because the saved-and-restored state is only NextCharIndex.
    /// </summary>
    public string CurrentToken;
    /// <summary>
    /// The token before CurrentToken. Process_Amount_Detail uses it to name the last token that was
    /// read when the input ends early.
    /// </summary>
    public string PriorToken;
    public List<string> Tokens;

    /// <summary>
    /// Input is not set here, so Parse (or GetCommand, which calls it) must run before any token
    /// method.
    /// </summary>
    public ExtCore_SpeechSentence(ExtCore_Context context)
      {
      this.context = context;
      this.speechdefinition = (ExtCore_SpeechDefinition)context.global.speechdefinition;
      }

    /// <summary>
    /// Accepts only the verbs "list" and "open", and each must be followed by a qualifier. The
    /// lookup key is the verb, a space and the qualifier, so "Open Ledger" becomes the tokens
    /// "open" and "ledger" and the key "open ledger". Any tokens after the qualifier are left
    /// unread, and the caller reads them with the Process_ methods. On failure it returns null with
    /// strError set; on success strError is null.
    /// </summary>
    public ExtCore_SpeechCommand GetCommand(string strInput,out string strError)
      {
      // Resets the cursor to the start, so any earlier parsing state on this instance is dropped.
      this.Parse(strInput);

      string strToken = GetToken();
      if (strToken == null)
        {
        strError = "Command missing";
        return null;
        }
      
      string strCommand = strToken;
      // A first token other than the two verbs is rejected here, before the speech definition is
      // consulted.
      switch (strToken)
        {
        case "list":
        case "open":
          strToken = GetToken();
          if (strToken == null)
            {
            strError = "Command \"" + strCommand + "\" requires a qualifier.";
            return null;
            }

          strCommand = strCommand + " " + strToken;
          break;

        default:
          strError = "Command \"" + strCommand + "\" not recognized";
          return null;
        }

      // FindCommand gets the two-word key. A null result means the definition has no such verb and
      // qualifier pair, which gets the same "not recognized" message as an unknown verb.
      ExtCore_SpeechCommand speechcommand = speechdefinition.FindCommand(strCommand);

      if (speechcommand == null)
        {
        strError = "Command \"" + strCommand + "\" not recognized";
        return null;
        }

      strError = null;
      return speechcommand;

      }


    /// <summary>
    /// Each GetError_ helper puts a message into strError and returns 1, so that callers can fail
    /// with a single statement such as return GetError_UnexpectedToken(...).
    /// </summary>
    public Int32 GetError_DayOutsideValidRange(string strToken,out string strError)
      {
      strError = "Day value \"" + strToken + "\" outside valid range.";
      return 1;
      }


    public Int32 GetError_ExpectedDayValue(string strToken,out string strError)
      {
      strError = "Unexpected token \"" + strToken + "\" -- expected day value.";
      return 1;
      }

    public Int32 GetError_ExpectedDecimalValue (string strToken,out string strError)
      {
      strError = "Expected numeric decimal value after token \"" + strToken + "\"";
      return 1;
      }

    public Int32 GetError_ExpectedEitherDayOrYearValue(string strToken, out string strError)
      {
      strError = "Unexpected token \"" + strToken + "\" -- expected either day or year value.";
      return 1;
      }


    public Int32 GetError_ExpectedIntegerValue(string strToken, out string strError)
      {
      strError = "Token \"" + strToken + "\" in this context -- expected numeric integer value.";
      return 1;
      }


    public Int32 GetError_ExpectedKeyword(string strKeyword,out string strError)
      {
      strError = "Expected keyword \"" + strKeyword + "\"";
      return 1;
      }

    public Int32 GetError_ExpectedMonthValue(string strToken,out string strError)
      {
      strError = "Unexpected token \"" + strToken + "\" -- expected month value.";
      return 1;
      }

    public Int32 GetError_ExpectedYearValue(string strToken, out string strError)
      {
      strError = "Unexpected token \"" + strToken + "\" -- expected year value.";
      return 1;
      }


    public Int32 GetError_MissingTokenAfterKeyword(string strKeyword, out string strError)
      {
      strError = "Missing token after keyword(s) \"" + strKeyword + "\"";
      return 1;
      }


    public Int32 GetError_MissingTokenAtEndOfCommand(out string strError)
      {
      strError = "Missing required token at end of command";
      return 1;
      }

    public Int32 GetError_NumberDaysOutsideValidRange(string strToken, out string strError)
      {
      strError = "Number days value \"" + strToken + "\" outside valid range.";
      return 1;
      }



    public Int32 GetError_UnexpectedOrMissingTokensAfterKeyword(string strToken, out string strError)
      {
      strError = "Missing or unexpected token(s) after keyword \"" + strToken + "\"";
      return 1;
      }
    public Int32 GetError_UnexpectedToken(string strToken, out string strError)
      {
      strError = "Unexpected token \"" + strToken + "\"";
      return 1;
      }

    public Int32 GetError_YearOutsideValidRange(string strToken, out string strError)
      {
      strError = "Year value \"" + strToken + "\" outside valid range.";
      return 1;
      }

    /// <summary>
    /// Reads the next token and parses it as a currency amount. When no token is left it returns 0
    /// with the message from GetRequiredToken. When parsing fails it returns whatever ParseCurrency
    /// gave, and the message names strMatch, the keyword before the amount. Callers must test
    /// strError, not the returned value.
    /// </summary>
    public decimal GetRequiredCurrencyToken (string strMatch,out string strError)
      {
      strError = null;

      Boolean flgErrorOnParse;
      // strError is set again here, so a missing token ends the method before ParseCurrency is
      // called.
      string strAmount = GetRequiredToken(out strError);
      if (strError != null)
        return 0;

      decimal decValue = ExtCore_Decimal.ParseCurrency(context,strAmount,out flgErrorOnParse);

      if (flgErrorOnParse)
        GetError_ExpectedDecimalValue(strMatch,out strError);

      return decValue;
      }

    /// <summary>
    /// Wraps GetToken and turns end of input into an error message. The token it returns is
    /// lowercased, because it uses the one-argument GetToken.
    /// </summary>
    public string GetRequiredToken(out string strError)
      {
      strError = null;

      string strToken = GetToken();
      if (strToken == null)
        {
        strError = "Required token missing at end of command string";
        return null;
        }

      return strToken;
      }


    /// <summary>
    /// Lowercases by default; pass false to keep the original case.
    /// </summary>
    public string GetToken()
      {
      return GetToken(true);
      }

    /// <summary>
    /// A word token runs up to the next space, hyphen or comma. A hyphen or comma on its own
    /// becomes a one-character token, and spaces are skipped. For example, "Mar 3-7" gives "mar",
    /// "3", "-", "7" and then null. Every call, including the one that hits the end, shifts
    /// CurrentToken into PriorToken.
    /// </summary>
    public string GetToken(bool flgTranslate)
      {
      // Covers a cursor that is already at the end, before any spaces are skipped.
      if (this.NextCharIndex == this.Input.Length)
        {
        this.PriorToken = this.CurrentToken;
        this.CurrentToken = null;
        return null;
        }

      // Trailing spaces move the cursor to the end, so the second length check returns null just
      // as for empty input.
      this.GetToken_SearchForNonBlank();

      if (this.NextCharIndex == this.Input.Length)
        {
        this.PriorToken = this.CurrentToken;
        this.CurrentToken = null;
        return null;
        }

      string strToken;

      // Comma and hyphen tokens return at once and never go through ToLower.
      if (this.Input[this.NextCharIndex] == ',')
        {
        strToken = this.Input.Substring(this.NextCharIndex, 1);
        this.NextCharIndex++;
        this.PriorToken = this.CurrentToken;
        this.CurrentToken = strToken;
        return strToken;
        }


      if (this.Input[this.NextCharIndex] == '-')
        {
        strToken = this.Input.Substring(this.NextCharIndex, 1);
        this.NextCharIndex++;
        this.PriorToken = this.CurrentToken;
        this.CurrentToken = strToken;
        return strToken;
        }

      // The token's start is saved before the scan, because the scan moves NextCharIndex onto the
      // delimiter.
      int intTokenStart = this.NextCharIndex;

      // The delimiter is not used up. A space is skipped by the next call, and a hyphen or comma
      // comes back as the next token.
      this.GetToken_SearchForDelimiter();

      int intTokenLength = this.NextCharIndex - intTokenStart;

      strToken = this.Input.Substring(intTokenStart, intTokenLength);

      // Only word tokens are lowercased. This is why the string comparisons elsewhere in the class
      // use lowercase literals.
      if (flgTranslate)
        strToken = strToken.ToLower();

      this.PriorToken = this.CurrentToken;
      this.CurrentToken = strToken;

      return strToken;
      }

    /// <summary>
    /// Stops on a space, hyphen or comma, or at the end of the input. It leaves NextCharIndex on
    /// the delimiter.
    /// </summary>
    public void GetToken_SearchForDelimiter()
      {
      while (this.NextCharIndex < this.Input.Length)
        {
        if (this.Input[this.NextCharIndex] == ' ' || this.Input[this.NextCharIndex] == '-' || this.Input[this.NextCharIndex] == ',')
          break;

        this.NextCharIndex++;
        }
      }

    /// <summary>
    /// Skips only the space character; a tab or other whitespace becomes part of a token.
    /// </summary>
    public void GetToken_SearchForNonBlank()
      {
      while (this.NextCharIndex < this.Input.Length)
        {
        if (this.Input[this.NextCharIndex] != ' ')
          break;

        this.NextCharIndex++;
        }
      }


    public string InspectToken()
      {
      return InspectToken(true);
      }

    /// <summary>
    /// Looks at the next token without using it up. The finally block saves the position after that
    /// token for SkipInspectedTokens and then restores the cursor, even if GetToken throws.
    /// CurrentToken and PriorToken are not restored, so after a look-ahead they describe the token
    /// that was looked at.
    /// </summary>
    public string InspectToken(bool flgTranslate)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        return GetToken(flgTranslate);
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }
      }


    /// <summary>
    /// Returns 0 when the next five tokens equal the five texts in order, ignoring case in the
    /// current culture, and 1 at the first mismatch. At the end of input GetToken gives null, which
    /// does not compare equal to a non-null text, so the result is 1. NextCharAfterInspectionIndex
    /// is saved on every path, so after a mismatch it points past the token that failed.
    /// </summary>
    public Int32 InspectTokens(string strText1, string strText2, string strText3, string strText4, string strText5)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        if (String.Compare(this.GetToken(), strText1, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText2, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText3, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText4, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText5, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }

    /// <summary>
    /// Four-token form of the same look-ahead, with the same results and cursor handling.
    /// </summary>
    public Int32 InspectTokens(string strText1, string strText2, string strText3, string strText4)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        if (String.Compare(this.GetToken(), strText1, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText2, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText3, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText4, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }

    /// <summary>
    /// Three-token form of the same look-ahead.
    /// </summary>
    public Int32 InspectTokens(string strText1, string strText2, string strText3)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        if (String.Compare(this.GetToken(), strText1, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText2, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText3, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }

    /// <summary>
    /// Two-token form of the same look-ahead.
    /// </summary>
    public Int32 InspectTokens(string strText1, string strText2)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        if (String.Compare(this.GetToken(), strText1, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;

        if (String.Compare(this.GetToken(), strText2, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }

    /// <summary>
    /// One-token form. Process_Amount and Process_Amount_Detail use it to test for "and" and
    /// "between" before calling SkipInspectedTokens.
    /// </summary>
    public Int32 InspectTokens(string strText1)
      {
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        if (String.Compare(this.GetToken(), strText1, StringComparison.CurrentCultureIgnoreCase) != 0)
          return 1;
        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }

    /// <summary>
    /// List form. Unlike the fixed-count overloads it compares with != on strings, which is exact
    /// and case-sensitive. Word tokens are already lowercased, so list entries with capital letters
    /// never match. An empty list returns 0 and leaves the saved position equal to the current
    /// cursor.
    /// </summary>
    public Int32 InspectTokens(List<string> listTokens)
      {
      string strToken;
      int intSavedNextCharIndex = this.NextCharIndex;

      try
        {
        for (int i = 0; i < listTokens.Count; i++)
          {
          strToken = this.GetToken();
          if (strToken == null)
            return 1;

          if (strToken != listTokens[i])
            return 1;
          }

        }

      finally
        {
        this.NextCharAfterInspectionIndex = this.NextCharIndex;
        this.NextCharIndex = intSavedNextCharIndex;
        }

      return 0;
      }


    /// <summary>
    /// Only stores the text and rewinds the cursor; CurrentToken and PriorToken keep whatever they
    /// held before.
    /// </summary>
    public void Parse(string strInput)
      {
      this.Input = strInput;
      this.NextCharIndex = 0;
      }

    /// <summary>
    /// Reads one amount condition and, if the next token is "and", a second one. A "between" first
    /// condition returns at once, with both bounds in decValue1 and decValue2 and strRel2 null.
    /// Otherwise, if the first part gives "&gt;" with 100 and "and" follows with "&lt;" and 500,
    /// the results are "&gt;", 100, "&lt;", 500. Without "and", decValue2 stays 0, because
    /// Process_Amount_Detail sets its second value to 0 for a single comparison.
    /// </summary>
    public Int32 Process_Amount (out string strRel1,out decimal decValue1, out string strRel2, out decimal decValue2, out string strError)
      {
      strRel1 = null;
      strRel2 = null;
      decValue1 = -1;
      decValue2 = -1;
      strError = null;

      Int32 intResult = Process_Amount_Detail(out strRel1,out decValue1,out decValue2,out strError);
      if (intResult != 0)
        return intResult;

      if (strRel1 == "between")
        {
        strRel2 = null;
        return 0;
        }

      // A missing "and" is not an error; the method succeeds with one condition and leaves the
      // cursor before the token it looked at.
      intResult = InspectTokens("and");
      if (intResult != 0)
        return 0;

      SkipInspectedTokens();

      decimal decIgnore;
      // The second condition's own second value is thrown away in decIgnore. If that condition is
      // itself a "between", only its lower bound reaches decValue2.
      intResult = Process_Amount_Detail (out strRel2,out decValue2,out decIgnore,out strError);

      return intResult;
      }

    /// <summary>
    /// Accepts "between A and B", which sets strRel to "between", decValue1 to A and decValue2 to
    /// B. Otherwise it tries the match sets for &gt;=, &gt;, =, &lt;= and &lt; in that order, reads
    /// the amount after the first one that matches, and sets strRel to that relation. Because the
    /// first match wins, changing this order can change which relation is reported. If nothing
    /// matches, the next token is used up and reported as unexpected.
    /// </summary>
    public Int32 Process_Amount_Detail(out string strRel,out decimal decValue1,out decimal decValue2,out string strError)
      {
      strRel = null;
      decValue1 = 0;
      decValue2 = 0;
      strError = null;

      string strAmount1;
      string strAmount2;
      Boolean flgERROR;


      // A look-ahead is used here so that input not starting with "between" is left untouched for
      // the match-set checks.
      if (InspectTokens("between") == 0)
        {
        SkipInspectedTokens();

        strAmount1 = GetToken();
        if (strAmount1 == null)
          return GetError_MissingTokenAfterKeyword("between",out strError);

        decValue1 = ExtCore_Decimal.ParseCurrency(context,strAmount1,out flgERROR);
        if (flgERROR == true)
          return GetError_ExpectedDecimalValue("between",out strError);

        strAmount2 = GetToken();
        // When the input ends after the first bound, GetToken has just moved that bound into
        // PriorToken. The message therefore names the amount that was read last.
        if (strAmount2 == null)
          return GetError_MissingTokenAfterKeyword(this.PriorToken,out strError);

        // This slot must hold exactly "and"; it has already been lowercased, so "AND" also passes.
        if (strAmount2 != "and")
          return GetError_ExpectedKeyword("and",out strError);

        // strAmount1 is reused for the upper bound.
        strAmount1 = GetToken();
        if (strAmount1 == null)
          return GetError_MissingTokenAfterKeyword("and",out strError);

        decValue2 = ExtCore_Decimal.ParseCurrency(context,strAmount1,out flgERROR);
        if (flgERROR == true)
          return GetError_ExpectedDecimalValue("and",out strError);

        strRel = "between";
        return 0;
        }


      ExtCore_MatchEntry matchentry;

      // The match set gets this sentence object, and the matched entry's TokenString names the
      // keyword in any later error about the amount.
      if (ExtCore_MatchSet.Matches_GreaterThanOrEqual(context,this,out matchentry))
        {
        decValue1 = GetRequiredCurrencyToken(matchentry.TokenString,out strError);
        if (strError != null)
          return 1;

        strRel = ">=";
        return 0;
        }

      if (ExtCore_MatchSet.Matches_GreaterThan(context,this,out matchentry))
        {
        decValue1 = GetRequiredCurrencyToken(matchentry.TokenString,out strError);
        if (strError != null)
          return 1;

        strRel = ">";
        return 0;
        }

      if (ExtCore_MatchSet.Matches_Equal(context,this,out matchentry))
        {
        decValue1 = GetRequiredCurrencyToken(matchentry.TokenString,out strError);
        if (strError != null)
          return 1;

        strRel = "=";
        return 0;
        }

      if (ExtCore_MatchSet.Matches_LessThanOrEqual(context,this,out matchentry))
        {
        decValue1 = GetRequiredCurrencyToken(matchentry.TokenString,out strError);
        if (strError != null)
          return 1;

        strRel = "<=";
        return 0;
        }

      if (ExtCore_MatchSet.Matches_LessThan(context,this,out matchentry))
        {
        decValue1 = GetRequiredCurrencyToken(matchentry.TokenString,out strError);
        if (strError != null)
          return 1;

        strRel = "<";
        return 0;
        }

      // Reached only when no relation matched. The offending token is used up so that the error
      // can quote it, and at the end of input it is null.
      string strToken = GetToken();
      return GetError_UnexpectedToken(strToken,out strError);
      }


    /// <summary>
    /// Sends the first token to a handler: the relative words yesterday, today, tomorrow, last,
    /// this and next; a month name in full or in three letters (with "may" serving as both); or
    /// else a number, which is treated as a start year. Each handler fills daterange and
    /// intDateFilter, and its return code is passed back. A missing first token fails before
    /// anything is sent on.
    /// </summary>
    public Int32 Process_DateRange(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      string strToken = GetToken();
      if (strToken == null)
        return GetError_MissingTokenAtEndOfCommand(out strError);

      Int32 intResult,intInteger;
      Boolean flgError;

      switch (strToken.ToLower())
        {
        case "yesterday":
          intResult = this.Process_DateRange_Yesterday(out daterange,out intDateFilter,out strError);
          break;

        case "today":
          intResult = this.Process_DateRange_Today(out daterange,out intDateFilter,out strError);
          break;

        case "tomorrow":
          intResult = this.Process_DateRange_Tomorrow(out daterange,out intDateFilter,out strError);
          break;

        case "last":
          intResult = this.Process_DateRange_Last(out daterange,out intDateFilter,out strError);
          break;

        case "this":
          intResult = this.Process_DateRange_This(out daterange,out intDateFilter,out strError);
          break;

        case "next":
          intResult = this.Process_DateRange_Next(out daterange,out intDateFilter,out strError);
          break;

        // Specific Month
        case "january":
        case "jan":
          // The month number 1 to 12 is passed in, and the month handler reads any day, year or
          // span that follows.
          intResult = this.Process_DateRange_Month(out daterange,1,out intDateFilter,out strError);
          break;

        case "february":
        case "feb":
          intResult = this.Process_DateRange_Month(out daterange,2,out intDateFilter,out strError);
          break;

        case "march":
        case "mar":
          intResult = this.Process_DateRange_Month(out daterange,3,out intDateFilter,out strError);
          break;

        case "april":
        case "apr":
          intResult = this.Process_DateRange_Month(out daterange,4,out intDateFilter,out strError);
          break;

        case "may":
          intResult = this.Process_DateRange_Month(out daterange,5,out intDateFilter,out strError);
          break;

        case "june":
        case "jun":
          intResult = this.Process_DateRange_Month(out daterange,6,out intDateFilter,out strError);
          break;

        case "july":
        case "jul":
          intResult = this.Process_DateRange_Month(out daterange,7,out intDateFilter,out strError);
          break;

        case "aug":
        case "august":
          intResult = this.Process_DateRange_Month(out daterange,8,out intDateFilter,out strError);
          break;

        case "september":
        case "sep":
          intResult = this.Process_DateRange_Month(out daterange,9,out intDateFilter,out strError);
          break;

        case "october":
        case "oct":
          intResult = this.Process_DateRange_Month(out daterange,10,out intDateFilter,out strError);
          break;

        case "november":
        case "nov":
          intResult = this.Process_DateRange_Month(out daterange,11,out intDateFilter,out strError);
          break;

        case "december":
        case "dec":
          intResult = this.Process_DateRange_Month(out daterange,12,out intDateFilter,out strError);
          break;

        default:
          // Anything that is not a keyword or a month must parse as an integer. It is passed to
          // the year handler without a range check here.
          intInteger = ExtCore_Int32.Parse(context,strToken,out flgError);
          if (flgError == true)
            {
            this.GetError_ExpectedIntegerValue(strToken,out strError);
            return 1;
            }

          intResult = this.Process_DateRange_Year(out daterange,intInteger,out intDateFilter,out strError);
          break;
        }

      return intResult;
      }
      

    /// <summary>
    /// Handles "last month", "last year", "last quarter" and "last week", each with its own filter
    /// value. It also handles "last N days", where N is digits or a word from two to nine and must
    /// be between 1 and 10000. The counts 10, 30, 60, 90 and 365 map to named filters and any other
    /// count to Custom. For example, "last 45 days" gives GetLastDays(now, 45) with Custom, and
    /// "last 30 days" gives Last30Days.
    /// </summary>
    public Int32 Process_DateRange_Last(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      Int32 intDays;
      int intResult;
      string strToken;

      // The current time is captured once, so every range built in this call uses the same
      // instant.
      DateTime dtmToday = DateTime.Now;

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      switch (strToken)
        {
        case "month":
          daterange = ExtCore_DateTime.GetRangeLastMonth(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.LastMonth;
          return 0;

        case "year":
          daterange = ExtCore_DateTime.GetRangeLastYear(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.LastYear;
          return 0;

        case "quarter":
          daterange = ExtCore_DateTime.GetRangeLastQuarter(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.LastQuarter;
          return 0;

        case "week":
          daterange = ExtCore_DateTime.GetRangeLastWeek(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.LastWeek;
          return 0;

        default:
          // A token that is neither a period word nor a valid positive integer ends the method
          // with Process_Integer's message.
          intDays = Process_Integer(strToken,out strError);
          if (strError != null)
            return 1;

          break;
        }

      // After a number, the next token must be "days"; any other word falls through to the
      // unexpected-token error below.
      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      if (strToken == "days")
        {
        if (intDays < 1)
          return GetError_NumberDaysOutsideValidRange(strToken,out strError);

        if (intDays > 10000)
          return GetError_NumberDaysOutsideValidRange(strToken,out strError);

        daterange = ExtCore_DateTime.GetLastDays(this.context,dtmToday,intDays);

        // Counts without a named filter still get a correct range from GetLastDays; only the
        // filter code becomes Custom.
        switch (intDays)
          {
          case 10:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Last10Days;
            break;

          case 30:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Last30Days;
            break;

          case 60:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Last60Days;
            break;

          case 90:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Last90Days;
            break;

          case 365:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Last365Days;
            break;


          default:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
            break;
          }

        return 0;
        }

      intResult = GetError_UnexpectedToken(strToken,out strError);
      return intResult;
      }
      
  


    /// <summary>
    /// Handles what follows a month name. Nothing, or "where", means the whole month in the current
    /// year. A value from 1 to 31 is a day, which is handed to Process_DateRange_Month_Day. A
    /// larger value is a year from 1900 to 2100, which may be followed by "to" or "through", an end
    /// month and an end year. For example, "mar 5" sends month 3 and day 5 to the day handler.
    /// </summary>
    public Int32 Process_DateRange_Month(out ExtCore_DateRange daterange,Int32 intMonth,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      Boolean flgError;
      Int32 intValue1,intValue2,intDay1,intDay2;

      DateTime dtmToday = DateTime.Now;

      // GetToken is used here, so a "where" that follows is used up. The later check at 843 uses a
      // look-ahead and leaves "where" unread.
      string strToken = GetToken();

      if (strToken == null || strToken == "where")
        {
        daterange = ExtCore_DateTime.GetRangeMonth(this.context,dtmToday.Year,intMonth);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      // TestIfNumeric accepts digits or the words two to nine. If it fails, TestIfDay tries
      // ordinals such as "5th" and spelled-out days.
      intDay1 = this.TestIfNumeric(strToken,out flgError);
      if (flgError == true)
        {
        intDay1 = TestIfDay(strToken,out flgError);
        if (flgError == true)
          return GetError_ExpectedEitherDayOrYearValue(strToken, out strError);
        }

      // 31 is the dividing line between a day and a year. Values from 32 to 1899 reach the year
      // check and fail it, so 40 is reported as a year outside the valid range.
      if (intDay1 <= 31)
        return Process_DateRange_Month_Day(intMonth,intDay1,out daterange,out intDateFilter,out strError);

      intValue1 = intDay1;
      if (intValue1 < 1900)
        return GetError_YearOutsideValidRange(strToken, out strError);

      if (intValue1 > 2100)
        return GetError_YearOutsideValidRange(strToken, out strError);

      strToken = InspectToken();
      if (strToken == null || strToken == "where")
        {
        daterange = ExtCore_DateTime.GetRangeMonth(this.context,intValue1,intMonth);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      // The looked-at token is used up before it is checked, so a wrong keyword is gone from the
      // input when the error is returned.
      SkipInspectedTokens();
      if (strToken != "to" && strToken != "through")
        return GetError_UnexpectedToken(strToken, out strError);

      strToken = GetToken();
      // strToken is null here, so the message quotes an empty keyword.
      if (strToken == null)
        return GetError_MissingTokenAfterKeyword(strToken, out strError);

      // intDay2 receives the end month number, which is passed as the last argument of
      // GetRangeMonths.
      intDay2 = Process_Month(strToken, out strError);
      if (strError != null)
        return 1;

      strToken = GetToken();
      if (strToken == null)
        return GetError_MissingTokenAtEndOfCommand(out strError);

      // The end year only has to be a positive integer here; the 1900 to 2100 check applies only
      // to the start year.
      intValue2 = TestIfNumeric(strToken,out flgError);
      if (flgError == true)
        return GetError_ExpectedYearValue(strToken,out strError);

      daterange = ExtCore_DateTime.GetRangeMonths(this.context,intValue1,intMonth,intValue2,intDay2);
      intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
      return 0;
      }

    /// <summary>
    /// Handles a month and day already read, followed by one of these: nothing or "where", giving
    /// that single day in the current year; "to" or "through" with an end month and day in the
    /// current year; "-" with an end day, optionally followed by a comma and a year; or an optional
    /// comma and a year, then optionally "to", "thru" or "through" with an end month, day, optional
    /// comma and year. For example, "mar 3-7" with nothing after gives March 3 to 7 of the current
    /// year.
    /// </summary>
    public Int32 Process_DateRange_Month_Day(Int32 intMonth,Int32 intDay,out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      Int32 intYear1,intYear2,intMonth2,intDay2;

      DateTime dtmToday = DateTime.Now;

      string strToken = GetToken();

      // As in the month handler, GetToken has already used up a "where" that ends the phrase.
      if (strToken == null || strToken == "where")
        {
        daterange = ExtCore_DateTime.GetRangeDay(this.context,dtmToday.Year,intMonth,intDay);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      if (strToken == "to" || strToken == "through")
        {
        //  Month/Day To Month2/Day2;
        //  Month/Day Through Month2/Day2

        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        intMonth2 = Process_Month(strToken, out strError);
        if (strError != null)
          return 1;

        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        intDay2 = Process_Day(strToken,out strError);
        if (strError != null)
          return 1;

        // The end day is passed through EnsureDayWithinMax for the current year and the end month;
        // the start day is passed on as it was read.
        intDay2 = ExtCore_DateTime.EnsureDayWithinMax(this.context,dtmToday.Year,intMonth2,intDay2);

        daterange = ExtCore_DateTime.GetRangeDates(this.context,dtmToday.Year,intMonth,intDay,dtmToday.Year,intMonth2,intDay2);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      if (strToken == "-")
        {
        // Month/Day-Day2

        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        intDay2 = Process_Day(strToken,out strError);
        if (strError != null)
          return 1;

        // A look-ahead is used here so that a "where" after the day range stays unread.
        strToken = InspectToken();
        if (strToken == null || strToken == "where")
          {
          Int32 intCurrentYear = dtmToday.Year;
          intDay2 = ExtCore_DateTime.EnsureDayWithinMax(this.context,intCurrentYear,intMonth,intDay2);

          daterange = ExtCore_DateTime.GetRangeDates(this.context,intCurrentYear,intMonth,intDay,intCurrentYear,intMonth,intDay2);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
          return 0;
          }

        SkipInspectedTokens();
        // The comma before a year is optional, so "mar 3-7, 2030" and "mar 3-7 2030" read alike.
        if (strToken == ",")
          {
          strToken = GetRequiredToken(out strError);
          if (strToken == null)
            return 1;
          }

        intYear2 = Process_Year(strToken,out strError);
        if (strError != null)
          return 1;

        // The one year after the day range applies to both ends of the range.
        daterange = ExtCore_DateTime.GetRangeDates(this.context,intYear2,intMonth,intDay,intYear2,intMonth,intDay2);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      // Without "-" or "to", the next token must be a year, optionally after a comma.
      if (strToken == ",")
        {
        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;
        }

      intYear1 = Process_Year(strToken,out strError);
      if (strError != null)
        return 1;


      strToken = InspectToken();

      if (strToken == null || strToken == "where")
        {
        daterange = ExtCore_DateTime.GetRangeDay(this.context,intYear1,intMonth,intDay);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      // The looked-at token is used up before the keyword check, so an invalid keyword is gone
      // from the input when the error is returned.
      SkipInspectedTokens();


      // Month/Day/Year To ....

      if (strToken != "to" && strToken != "thru" && strToken != "through")
        {
        // This form also accepts "thru", which the "to" checks in the month handler and earlier in
        // this method do not.
        strError = "Token \"" + strToken + "\" invalid in this context -- try \"to\", \"thru\", or \"through\".";
        return 1;
        }

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      intMonth2 = Process_Month(strToken,out strError);
      if (strError != null)
        return 1;

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      intDay2 = Process_Day(strToken,out strError);
      if (strError != null)
        return 1;

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      if (strToken == ",")
        {
        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;
        }

      intYear2 = Process_Year(strToken,out strError);
      if (strError != null)
        return 1;

      // The end day is checked against the end month in the end year.
      intDay2 = ExtCore_DateTime.EnsureDayWithinMax(this.context,intYear2,intMonth2,intDay2);

      daterange = ExtCore_DateTime.GetRangeDates(this.context,intYear1,intMonth,intDay,intYear2,intMonth2,intDay2);
      intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
      return 0;
      }


    /// <summary>
    /// Future version of Process_DateRange_Last. It covers next month, year, quarter and week with
    /// their own filters, and "next N days" for N from 1 to 10000, where 10, 30, 60, 90 and 365 map
    /// to named filters and other counts to Custom.
    /// </summary>
    public Int32 Process_DateRange_Next(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      Int32 intDays;
      string strToken;
      Int32 intResult;

      DateTime dtmToday = DateTime.Now;

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      switch (strToken.ToLower())
        {
        case "month":
          daterange = ExtCore_DateTime.GetRangeNextMonth(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.NextMonth;
          return 0;

        case "year":
          daterange = ExtCore_DateTime.GetRangeNextYear(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.NextYear;
          return 0;

        case "quarter":
          daterange = ExtCore_DateTime.GetRangeNextQuarter(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.NextQuarter;
          return 0;

        case "week":
          daterange = ExtCore_DateTime.GetRangeNextWeek(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.NextWeek;
          return 0;

        default:
          intDays = Process_Integer(strToken,out strError);
          if (strError != null)
            return 1;

          break;
        }

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      if (strToken == "days")
        {
        if (intDays < 1)
          return GetError_NumberDaysOutsideValidRange(strToken,out strError);

        if (intDays > 10000)
          return GetError_NumberDaysOutsideValidRange(strToken,out strError);

        daterange = ExtCore_DateTime.GetNextDays(this.context,dtmToday,intDays);

        switch (intDays)
          {
          case 10:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Next10Days;
            break;

          case 30:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Next30Days;
            break;

          case 60:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Next60Days;
            break;

          case 90:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Next90Days;
            break;

          case 365:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Next365Days;
            break;


          default:
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
            break;
          }

        return 0;
        }

      // The message is set by the helper; the method returns 1 directly.
      intResult = GetError_UnexpectedToken(strToken,out strError);

      return 1;
      }
      
    /// <summary>
    /// Handles "this year" and "this week". It also handles "this month" and "this quarter", each
    /// alone, with "last year", or with "N years ago". intMonth holds N, the number of years back,
    /// not a month. N of 1 or 2 uses the dedicated last-year and two-years-ago range builders, and
    /// both record the LastYear filter for that period. Any other N gives a Custom filter.
    /// </summary>
    public Int32 Process_DateRange_This(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      daterange = null;
      intDateFilter = 0;
      strError = null;

      string strToken;
      int intMonth;

      DateTime dtmToday = DateTime.Now;

      strToken = GetRequiredToken(out strError);
      if (strToken == null)
        return 1;

      switch (strToken)
        {
        case "month":
          // For "month", the following token is only looked at, so a "where" after it stays
          // unread.
          strToken = InspectToken();
          if (strToken == null || strToken == "where")
            {
            daterange = ExtCore_DateTime.GetRangeThisMonth(this.context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisMonth;
            return 0;
            }

          SkipInspectedTokens();

          // "this month last" must be followed by "year"; any other word is an error.
          if (strToken == "last")
            {
            strToken = GetRequiredToken(out strError);
            if (strToken == null)
              return 1;

            switch (strToken)
              {
              case "year":
                daterange = ExtCore_DateTime.GetRangeThisMonthLastYear(context,dtmToday);
                intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisMonthLastYear;
                return 0;

              default:
                GetError_UnexpectedToken(strToken,out strError);
                return 1;
              }

            }

          // For example, "this month three years ago" gives N = 3, then
          // GetRangeThisMonthYearsAgo(now, 3) with a Custom filter.
          intMonth = this.Process_Integer(strToken,out strError);
          if (strError != null)
            return 1;

          // "year" and "years" are both accepted, so "1 years ago" and "2 year ago" pass.
          strToken = GetToken();

          if (strToken != "years" && strToken != "year")
            return GetError_UnexpectedToken(strToken,out strError);

          strToken = GetToken();
          if (strToken != "ago")
            return GetError_UnexpectedToken(strToken,out strError);

          // N is capped at 100 years, so "this month 250 years ago" is treated as 100.
          if (intMonth > 100)
            intMonth = 100;
          
          if (intMonth == 1)
            {
            daterange = ExtCore_DateTime.GetRangeThisMonthLastYear(context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisMonthLastYear;
            return 0;
            }

          if (intMonth == 2)
            {
            daterange = ExtCore_DateTime.GetRangeThisMonthTwoYearsAgo(context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisMonthLastYear;
            return 0;
            }

          daterange = ExtCore_DateTime.GetRangeThisMonthYearsAgo(context,dtmToday,intMonth);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
          return 0;

        case "year":
          daterange = ExtCore_DateTime.GetRangeThisYear(context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisYear;
          return 0;

        case "quarter":
          // Unlike the "month" case, this uses GetToken, so a "where" after "this quarter" is used
          // up.
          strToken = GetToken();
          if (strToken == null || strToken == "where")
            {
            daterange = ExtCore_DateTime.GetRangeThisQuarter(this.context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisQuarter;
            return 0;
            }

          if (strToken == "last")
            {
            strToken = GetRequiredToken(out strError);
            if (strToken == null)
              return 1;

            switch (strToken)
              {
              case "year":
                daterange = ExtCore_DateTime.GetRangeThisQuarterLastYear(context,dtmToday);
                intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisQuarterLastYear;
                return 0;
              }

            return GetError_UnexpectedToken(strToken,out strError);
            }

          intMonth = this.Process_Integer(strToken,out strError);
          if (strError != null)
            return 1;

          strToken = GetToken();

          if (strToken != "years" && strToken != "year")
            return GetError_UnexpectedToken(strToken,out strError);

          strToken = GetToken();
          if (strToken != "ago")
            return GetError_UnexpectedToken(strToken,out strError);

          if (intMonth > 100)
            intMonth = 100;
          
          if (intMonth == 1)
            {
            daterange = ExtCore_DateTime.GetRangeThisQuarterLastYear(context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisQuarterLastYear;
            return 0;
            }

          if (intMonth == 2)
            {
            daterange = ExtCore_DateTime.GetRangeThisQuarterTwoYearsAgo(context,dtmToday);
            intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisQuarterLastYear;
            return 0;
            }

          daterange = ExtCore_DateTime.GetRangeThisQuarterYearsAgo(context,dtmToday,intMonth);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
          return 0;

        case "week":
          // The token after "week" is read and dropped, whatever it is.
          strToken = GetToken();
          daterange = ExtCore_DateTime.GetRangeThisWeek(this.context,dtmToday);
          intDateFilter = (Int32)ExtCore_Enum_DateFilter.ThisWeek;
          return 0;

        default:
          return GetError_UnexpectedToken(strToken,out strError);
        }
      }


    /// <summary>
    /// A single-word phrase: nothing after it is read, and it always succeeds.
    /// </summary>
    public Int32 Process_DateRange_Today(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      DateTime dtmToday;

      dtmToday = DateTime.Now;
      daterange = ExtCore_DateTime.GetRangeToday(this.context,dtmToday);
      intDateFilter = (Int32)ExtCore_Enum_DateFilter.Today;
      strError = null;
      return 0;
      }
      

    /// <summary>
    /// Same pattern as today, shifted by one day through GetRangeTomorrow.
    /// </summary>
    public Int32 Process_DateRange_Tomorrow(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      DateTime dtmToday;

      dtmToday = DateTime.Now;
      daterange = ExtCore_DateTime.GetRangeTomorrow(this.context,dtmToday);
      intDateFilter = (Int32)ExtCore_Enum_DateFilter.Tomorrow;
      strError = null;
      return 0;
      }
      

    /// <summary>
    /// Handles a year already read. With nothing after it, or "where" (left unread), it gives that
    /// whole year. With "to", "thru" or "through" and an end year, it gives the span between them.
    /// The end year must be from 1900 to 2100 and not earlier than the start year; the start year
    /// itself is not range-checked here.
    /// </summary>
    public Int32 Process_DateRange_Year(out ExtCore_DateRange daterange,Int32 intYear,out Int32 intDateFilter,out string strError)
      {
      DateTime dtmToday;
      string strToken;
      Int32 intValue2;

      dtmToday = DateTime.Now;
      daterange = null;
      intDateFilter = 0;
      strError = null;

      strToken = InspectToken();
      if (strToken == null || strToken == "where")
        {
        daterange = ExtCore_DateTime.GetRangeYear(this.context,intYear);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      if (strToken == "to" || strToken == "thru" || strToken == "through")
        {
        SkipInspectedTokens();
        // The end year is read with GetToken, so the keyword has to be skipped first.
        strToken = GetToken();

        intValue2 = Process_Year(strToken,out strError);
        if (strError != null)
          return 1;

        // An end year before the start is reported with the year-out-of-range message for the end
        // token.
        if (intValue2 < intYear)
          {
          GetError_YearOutsideValidRange(strToken,out strError);
          return 1;
          }

        daterange = ExtCore_DateTime.GetRangeYears(this.context,intYear,intValue2);
        intDateFilter = (Int32)ExtCore_Enum_DateFilter.Custom;
        return 0;
        }

      // An unrecognised token is only looked at, so it is still in the input after this error.
      GetError_UnexpectedToken(strToken,out strError);
      return 1;
      }
      
    /// <summary>
    /// Same pattern as today, shifted back one day through GetRangeYesterday.
    /// </summary>
    public Int32 Process_DateRange_Yesterday(out ExtCore_DateRange daterange,out Int32 intDateFilter,out string strError)
      {
      DateTime dtmToday;

      dtmToday = DateTime.Now;
      daterange = ExtCore_DateTime.GetRangeYesterday(this.context,dtmToday);
      intDateFilter = (Int32)ExtCore_Enum_DateFilter.Yesterday;
      strError = null;
      return 0;
      }


    /// <summary>
    /// Returns the day number 1 to 31. On error it also returns 1 with strError set, so callers
    /// must test strError rather than the value.
    /// </summary>
    public Int32 Process_Day(string strToken,out string strError)
      {
      strError = null;

      Boolean flgError;
      Int32 intValue;

      intValue = TestIfDay(strToken,out flgError);
      if (flgError == true)
        {
        strError = "Token \"" + strToken + "\" invalid in this context -- expected value for day.";
        return 1;
        }

      // TestIfDay already limits parsed numbers to 1 to 31, so this check only matters if that
      // method changes.
      if (intValue < 1 || intValue > 31)
        {
        GetError_DayOutsideValidRange(strToken,out strError);
        return 1;
        }

      return intValue;
      }

    /// <summary>
    /// Adds one condition on a description field to sqltable. The Equal, BeginsWith and Contains
    /// match sets are tried in that order, the first match wins, and the token after it becomes the
    /// value. The value "abc" becomes "= abc", "LIKE abc%" or "LIKE %abc%". The value is
    /// lowercased, because it comes through GetRequiredToken.
    /// </summary>
    public Int32 Process_DescString(ExtCore_SqlTable sqltable,ExtCore_DescString descstr,out string strError)
      {
      strError = null;

      string strToken;

      ExtCore_MatchEntry matchentry;
      
      
      // A look-ahead guards against empty input and keeps the token for the error message if no
      // match set applies.
      strToken = InspectToken();
      if (strToken == null)
        return GetError_MissingTokenAtEndOfCommand(out strError);


      if (ExtCore_MatchSet.Matches_Equal(context,this,out matchentry))
        {
        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        sqltable.AltWhereAnd(descstr,"=",strToken);
        return 0;
        }



      if (ExtCore_MatchSet.Matches_BeginsWith(context,this,out matchentry))
        {
        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        sqltable.AltWhereAnd(descstr," LIKE ",strToken + '%');
        return 0;
        }

      if (ExtCore_MatchSet.Matches_Contains(context,this,out matchentry))
        {
        strToken = GetRequiredToken(out strError);
        if (strToken == null)
          return 1;

        sqltable.AltWhereAnd(descstr," LIKE ",'%' + strToken + '%');
        return 0;
        }


      // The error quotes the token that was looked at, and the cursor is left where it was.
      return GetError_UnexpectedToken(strToken,out strError);
      }


    /// <summary>
    /// Accepts the words two to nine or any integer of 1 or more. On error it returns 0 with
    /// strError set, so 0 always means failure.
    /// </summary>
    public Int32 Process_Integer (string strToken,out string strError)
      {
      strError = null;

      // The word match is case-sensitive, so it relies on tokens already being lowercased.
      switch (strToken)
        {
        case "two":
          return 2;

        case "three":
          return 3;
        
        case "four":
          return 4;
        
        case "five":
          return 5;
        
        case "six":
          return 6;
        
        case "seven":
          return 7;
        
        case "eight":
          return 8;

        case "nine":
          return 9;
        }

      Boolean flgError;
      Int32 intInteger;

      intInteger = ExtCore_Int32.Parse(context,strToken,out flgError);
      if (flgError == true)
        {
        strError = "Invalid token \"" + strToken + "\" -- expected numeric integer value.";
        return 0;
        }

      if (intInteger < 1)
        {
        strError = "Invalid token \"" + strToken + "\" -- expected a positive integer value.";
        return 0;
        }

      return intInteger;
      }


    /// <summary>
    /// Maps full or three-letter month names, ignoring case, to 1 to 12. An unknown token returns 0
    /// with strError set.
    /// </summary>
    public Int32 Process_Month (string strToken,out string strError)
      {
      strError = null;

      switch (strToken.ToLower())
        {
        case "january":
        case "jan":
          return 1;

        case "feb":
        case "february":
          return 2;

        case "mar":
        case "march":
          return 3;

        case "apr":
        case "april":
          return 4;

        case "may":
          return 5;

        case "jun":
        case "june":
          return 6;

        case "jul":
        case "july":
          return 7;

        case "aug":
        case "august":
          return 8;

        case "sep":
        case "september":
          return 9;

        case "october":
        case "oct":
          return 10;

        case "nov":
        case "november":
          return 11;

        case "dec":
        case "december":
          return 12;

        default:
          strError = "Token \"" + strToken + "\" invalid in this context -- expected month value.";
          return 0;
        }
      }
      
    /// <summary>
    /// Accepts an integer year from 1900 to 2100 inclusive, read through TestIfNumeric. On error it
    /// returns 1 with strError set.
    /// </summary>
    public Int32 Process_Year (string strToken,out string strError)
      {
      strError = null;

      Boolean flgError;

      int intValue = TestIfNumeric(strToken,out flgError);
      if (flgError == true)
        {
        strError = "Token \"" + strToken + "\" invalid in this context -- expected numeric integer value for year.";
        return 1;
        }

      if (intValue < 1900 || intValue > 2100)
        {
        GetError_YearOutsideValidRange(strToken,out strError);
        return 1;
        }

      return intValue;
      }


    /// <summary>
    /// Only meaningful right after InspectToken or InspectTokens. A call after a later GetToken
    /// would move the cursor to the old look-ahead position.
    /// </summary>
    public void SkipInspectedTokens()
      {
      this.NextCharIndex = this.NextCharAfterInspectionIndex;
      }


    /// <summary>
    /// Maps a day word, ordinal or plain number to 1 to 31 and sets flgError otherwise. The switch
    /// is case-sensitive and expects lowercase tokens. For example, "3rd" and "third" both give 3,
    /// while "40" parses but fails the range check.
    /// </summary>
    public Int32 TestIfDay (string strToken,out bool flgError)
      {
      flgError = false;

      switch (strToken)
        {
        case "one":
        case "1st":
        case "first":
          return 1;

        case "two":
        case "2nd":
          return 2;
          
        case "three":
        case "3rd":
        case "third":
          return 3;
          
        case "four":
        case "4th":
        case "fourth":
          return 4;
          
        case "five":
        case "5th":
        case "fifth":
          return 5;
          
        case "six":
        case "6th":
        case "sixth":
          return 6;
          
        case "seven":
        case "7th":
        case "seventh":
          return 7;
          
        case "eight":
        case "8th":
        case "eighth":
          return 8;
          
        case "nine":
        case "9th":
        case "ninth":
          return 9;
          
        case "ten":
        case "10th":
        case "tenth":
          return 10;
          
        case "eleven":
        case "11th":
        case "eleventh":
          return 11;

        case "twelve":
        case "12th":
        case "twelfth":
          return 12;

        case "thirteen":
        case "13th":
        case "thirteenth":
          return 13;

        case "fourteen":
        case "14th":
        case "fourteenth":
          return 14;

        case "fifteen":
        case "15th":
        case "fifteenth":
          return 15;

        case "sixteen":
        case "16th":
        case "sixteenth":
          return 16;

        case "seventeen":
        case "17th":
        case "seventeenth":
          return 17;

        case "eighteen":
        case "18th":
        case "eighteenth":
          return 18;

        case "nineteen":
        case "19th":
        case "nineteenth":
          return 19;

        case "twenty":
        case "20th":
        case "twentieth":
          return 20;

        case "twenty-one":
        case "21st":
        case "twenty first":
          return 21;

        case "twenty-two":
        case "22nd":
        case "twenty second":
          return 22;

        case "twenty-three":
        case "23rd":
        case "twenty third":
          return 23;

        case "twenty-four":
        case "24th":
        case "twenty fourth":
          return 24;

        case "twenty-five":
        case "25th":
        case "twenty fifth":
          return 25;

        case "twenty-six":
        case "26th":
        case "twenty sixth":
          return 26;

        case "twenty-seven":
        case "27th":
        case "twenty seventh":
          return 27;

        case "twenty-eighth":
        case "28th":
        case "twenty eight":
          return 28;

        case "twenty-ninth":
        case "29th":
        case "twenty nine":
          return 29;

        case "thirty":
        case "30th":
          return 30;

        case "thirty-one":
        case "31st":
        case "thirty one":
          return 31;


        default:
          break;
        }

      // Tokens not in the table go to ExtCore_Int32.Parse, whose error flag is passed straight
      // back.
      Int32 intValue = ExtCore_Int32.Parse(context,strToken,out flgError);
      if (flgError == true)
        return 0;

      if (intValue < 1)
        {
        flgError = true;
        return 0;
        }

      if (intValue > 31)
        {
        flgError = true;
        return 0;
        }

      return intValue;
      }


    /// <summary>
    /// Same month table as Process_Month, but it reports failure only through flgError, with no
    /// message.
    /// </summary>
    public Int32 TestIfMonth (string strToken,out bool flgError)
      {
      flgError = false;

      switch (strToken.ToLower())
        {
        case "january":
        case "jan":
          return 1;

        case "feb":
        case "february":
          return 2;

        case "mar":
        case "march":
          return 3;

        case "apr":
        case "april":
          return 4;

        case "may":
          return 5;

        case "jun":
        case "june":
          return 6;

        case "jul":
        case "july":
          return 7;

        case "aug":
        case "august":
          return 8;

        case "sep":
        case "september":
          return 9;

        case "october":
        case "oct":
          return 10;

        case "nov":
        case "november":
          return 11;

        case "dec":
        case "december":
          return 12;

        default:
          flgError = true;
          return 0;
        }
      }


    /// <summary>
    /// Like Process_Integer but without a message. The word forms are only two to nine; other words
    /// go to ExtCore_Int32.Parse, and any result below 1 counts as failure.
    /// </summary>
    public Int32 TestIfNumeric (string strToken,out Boolean flgError)
      {
      flgError = false;

      switch (strToken)
        {
        case "two":
          return 2;

        case "three":
          return 3;
        
        case "four":
          return 4;
        
        case "five":
          return 5;
        
        case "six":
          return 6;
        
        case "seven":
          return 7;
        
        case "eight":
          return 8;

        case "nine":
          return 9;
        }

      Boolean flgError2;
      Int32 intInteger;

      intInteger = ExtCore_Int32.Parse(context,strToken,out flgError2);
      if (flgError2 == true)
        {
        flgError = true;
        return 0;
        }

      if (intInteger < 1)
        {
        flgError = true;
        return 0;
        }

      return intInteger;
      }
    }
  }
