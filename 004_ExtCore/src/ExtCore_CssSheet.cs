/*
 * Adds inline style to the start tags of an HTML string, using a list of per-tag selectors.
 * ApplyStyle parses the source into fragments and first rewrites empty divisions and runs of empty
 * paragraphs so they hold line breaks. It then takes each start tag's name, looks it up with
 * FindSelector and lets the matching selector rewrite that fragment in place. CreateSheet_Static
 * fills a sheet through CreateTag, which appends selectors in call order; FindSelector returns the
 * first one whose name matches exactly.
 */
namespace ExtCore
{
    public class ExtCore_CssSheet
    {
        /// <summary>
        /// Shared context, handed to the selector list and to every parser and selector this class
        /// creates.
        /// </summary>
        public ExtCore_Context context;
        /// <summary>
        /// Holds ExtCore_CssSelector objects in the order CreateTag added them; FindSelector casts
        /// each entry back to that type.
        /// </summary>
        public ExtCore_ArrayList CssTags;
        //--------------------------------------------------
        public ExtCore_CssSheet(ExtCore_Context context)
        {
            this.context = context;
            this.CssTags = new ExtCore_ArrayList(context);
        }
        //--------------------------------------------------
        public void AdjustEmptyDivisions(ExtCore_ParserHtml parserhtml)
        {
            int f;
            // The bound stops one short of the end so that f + 1 is always a valid fragment index.
            for (f = 0;f < parserhtml.Fragments.Count - 1;f++)
            {
                if (parserhtml.GetFragment(f) != "<div>")
                {
                    continue;
                }
                if (parserhtml.GetFragment(f + 1) != "</div>")
                {
                    continue;
                }
                // For example, the fragments "<div>","</div>" become "<div>","<br></div>", so the
                // division is no longer empty. The extra f++ skips the rewritten closing fragment.
                parserhtml.SetFragment_VerifyExisting(f + 1, "<br></div>", "</div>");
                f++;
            }
        }
        //--------------------------------------------------
        public void AdjustEmptyParagraphs(ExtCore_ParserHtml parserhtml)
        {
            bool bAtEnd;
            int nDivisions, f, index, f2;
            string szFragment;
            ExtCore_ArrayList IndexList = new ExtCore_ArrayList(context);
            // Each start position f2 scans forward over consecutive "<p>","</p>" pairs. IndexList
            // gathers the index of every <p> and </p> in the run, and nDivisions counts the
            // complete pairs.
            for (f2 = 0;f2 < parserhtml.Fragments.Count;f2++)
            {
                IndexList.Clear();
                index = f2;
                nDivisions = 0;
                bAtEnd = false;
                while (index < parserhtml.Fragments.Count)
                {
                    szFragment = parserhtml.GetFragment(index);
                    // At most one blank or null fragment is skipped before each pair, so two blank
                    // fragments in a row end the run.
                    if (string.IsNullOrWhiteSpace(szFragment))
                    {
                        index++;
                        if (index == parserhtml.Fragments.Count)
                        {
                            break;
                        }
                        szFragment = parserhtml.GetFragment(index);
                    }
                    if (szFragment != "<p>")
                    {
                        break;
                    }
                    IndexList.Add(index);
                    index++;
                    if (index == parserhtml.Fragments.Count)
                    {
                        break;
                    }
                    szFragment = parserhtml.GetFragment(index);
                    if (szFragment != "</p>")
                    {
                        // bAtEnd marks a run of empty pairs followed by a <p> whose next fragment
                        // is not </p>, meaning a paragraph with content. Only runs ending this way
                        // are rewritten.
                        bAtEnd = true;
                        break;
                    }
                    IndexList.Add(index);
                    index++;
                    nDivisions++;
                    if (index == parserhtml.Fragments.Count)
                    {
                        break;
                    }
                }
                // If a run reaches the last fragment, the whole method stops and that run is left
                // unchanged.
                if (index == parserhtml.Fragments.Count)
                {
                    break;
                }
                if (nDivisions == 0)
                {
                    continue;
                }
                // A run of empty pairs followed by anything other than <p> is left as is. Setting
                // f2 to index - 1 makes the next pass start at the fragment that ended the run.
                if (bAtEnd == false)
                {
                    f2 = index - 1;
                    continue;
                }
                // The empty paragraphs are merged into the trailing one. With IndexList
                // [0,1,2,3,4] and nDivisions 2, index 1 becomes "<br>", index 2 becomes null,
                // index 3 becomes "<br>" and index 4 becomes null. So <p></p><p></p><p>text</p>
                // turns into <p><br><br>text</p>.
                index = (int)IndexList[1];
                parserhtml.SetFragment_VerifyExisting(index, "<br>", "</p>");
                for (f = 1;f < nDivisions;f++)
                {
                    index = (int)IndexList[f * 2];
                    parserhtml.SetFragment_VerifyExisting(index, null, "<p>");
                    // index + 1 is the matching </p>, because a pair is recorded only when </p>
                    // directly follows <p>.
                    parserhtml.SetFragment_VerifyExisting(index + 1, "<br>", "</p>");
                }
                index = (int)IndexList[IndexList.Count - 1];
                parserhtml.SetFragment_VerifyExisting(index, null, "<p>");
                // Scanning continues after the trailing <p>, now nulled, because the loop
                // increments f2.
                f2 = index;
            }
        }
        //--------------------------------------------------
        public string ApplyStyle(string strSource)
        {
            // An empty source is returned without being parsed.
            if (strSource.Length == 0)
            {
                return strSource;
            }
            int f, nIndex;
            string szFragment, szTagName;
            ExtCore_CssSelector Selector;
            ExtCore_ParserHtml Parser = new ExtCore_ParserHtml(context, strSource);
            Parser.Parse();
            // The adjustments run before styling. The fragments they insert get tag names such as
            // "br" or "br></div", and neither has a selector in the static sheet.
            AdjustEmptyDivisions(Parser);
            AdjustEmptyParagraphs(Parser);
            for (f = 0;f < Parser.Fragments.Count;f++)
            {
                szFragment = Parser.GetFragment(f);
                // This skips fragments nulled by AdjustEmptyParagraphs, text shorter than a tag,
                // anything not starting with '<', and closing tags.
                if (szFragment == null)
                {
                    continue;
                }
                if (szFragment.Length < 3)
                {
                    continue;
                }
                if (szFragment[0] != '<')
                {
                    continue;
                }
                if (szFragment[1] == '/')
                {
                    continue;
                }
                // The tag name ends at the first space, or just before the final character when
                // there is none. For example, "<p>" gives "p" and "<a href=x>" gives "a".
                nIndex = szFragment.IndexOf(' ');
                if (nIndex == -1)
                {
                    szTagName = szFragment.Substring(1, szFragment.Length - 2);
                }
                else
                {
                    szTagName = szFragment.Substring(1, nIndex - 1);
                }
                Selector = FindSelector(szTagName);
                // Tags without a selector are left as they are. The lookup is case-sensitive, so
                // "<P>" does not match "p".
                if (Selector == null)
                {
                    continue;
                }
                // The selector returns the rewritten start tag, which replaces the fragment at the
                // same index.
                szFragment = Selector.ApplyStyle(szFragment);
                Parser.SetFragment(f, szFragment);
            }
            // Result holds the fragments after the edits above.
            return Parser.Result;
        }
        //--------------------------------------------------
        public static ExtCore_CssSheet CreateSheet_Static(ExtCore_Context context)
        {
            // Builds a fresh sheet with a fixed set of selectors for common tags. Each call
            // returns a new, independent list.
            ExtCore_CssSheet Sheet = new ExtCore_CssSheet(context);
            ExtCore_CssSelector TagAnchor = Sheet.CreateTag("a");
            TagAnchor.CreateAttribute("color", "#0782C1");
            ExtCore_CssSelector TagQuote = Sheet.CreateTag("blockquote");
            TagQuote.CreateAttribute("font-style", "italic");
            TagQuote.CreateAttribute("font-family", "Georgia, Times, serif");
            TagQuote.CreateAttribute("padding", "2px 0");
            TagQuote.CreateAttribute("border-style", "solid");
            TagQuote.CreateAttribute("border-color", "#ccc");
            TagQuote.CreateAttribute("border-width", "0");
            ExtCore_CssSelector TagBody = Sheet.CreateTag("body");
            TagBody.CreateAttribute("font-family", "sans-serif, Arial, Verdana");
            TagBody.CreateAttribute("font-size", "12px");
            ExtCore_CssSelector TagTermDefList = Sheet.CreateTag("dl");
            TagTermDefList.CreateAttribute("margin-right", "0px");
            TagTermDefList.CreateAttribute("padding", "0 40px");
            ExtCore_CssSelector TagFigure = Sheet.CreateTag("figure");
            TagFigure.CreateAttribute("text-align", "center");
            TagFigure.CreateAttribute("border", "solid 1px #ccc");
            TagFigure.CreateAttribute("border-radius", "2px");
            TagFigure.CreateAttribute("background", "rgba(0,0,0,0.05)");
            TagFigure.CreateAttribute("padding", "10px");
            TagFigure.CreateAttribute("margin", "10px 20px");
            TagFigure.CreateAttribute("display", "inline-block");
            ExtCore_CssSelector TagH1 = Sheet.CreateTag("h1");
            TagH1.CreateAttribute("font-weight", "normal");
            TagH1.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagH2 = Sheet.CreateTag("h2");
            TagH2.CreateAttribute("font-weight", "normal");
            TagH2.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagH3 = Sheet.CreateTag("h3");
            TagH3.CreateAttribute("font-weight", "normal");
            TagH3.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagH4 = Sheet.CreateTag("h4");
            TagH4.CreateAttribute("font-weight", "normal");
            TagH4.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagH5 = Sheet.CreateTag("h5");
            TagH5.CreateAttribute("font-weight", "normal");
            TagH5.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagH6 = Sheet.CreateTag("h6");
            TagH6.CreateAttribute("font-weight", "normal");
            TagH6.CreateAttribute("line-height", "1.2");
            ExtCore_CssSelector TagHR = Sheet.CreateTag("hr");
            TagHR.CreateAttribute("border", "0px");
            TagHR.CreateAttribute("border-top", "1px solid #ccc");
            ExtCore_CssSelector TagListOrdered = Sheet.CreateTag("ol");
            TagListOrdered.CreateAttribute("margin-right", "0px");
            TagListOrdered.CreateAttribute("padding", "0 40px");
            ExtCore_CssSelector TagP = Sheet.CreateTag("p");
            TagP.CreateAttribute("padding-bottom", "1em");
            ExtCore_CssSelector TagPre = Sheet.CreateTag("pre");
            TagPre.CreateAttribute("white-space", "pre-wrap");
            TagPre.CreateAttribute("word-wrap", "break-word");
            TagPre.CreateAttribute("-moz-tab-size", "4");
            TagPre.CreateAttribute("tab-size", "4");
            ExtCore_CssSelector TagListUnordered = Sheet.CreateTag("ul");
            TagListUnordered.CreateAttribute("margin-right", "0px");
            TagListUnordered.CreateAttribute("padding", "0 40px");
            ExtCore_CssSelector TagEmpty = Sheet.CreateTag("");
            TagEmpty.CreateAttribute("", "");
            return (Sheet);
        }
        //--------------------------------------------------
        public ExtCore_CssSelector CreateTag(string strTag)
        {
            // Nothing checks for an existing selector with the same name, so a repeated tag adds a
            // second entry that FindSelector never reaches.
            ExtCore_CssSelector Selector = new ExtCore_CssSelector(context);
            Selector.Selector = strTag;
            CssTags.Add(Selector);
            return (Selector);
        }
        //--------------------------------------------------
        public ExtCore_CssSelector FindSelector(string strTag)
        {
            ExtCore_CssSelector Selector;
            int f;
            // A linear scan that returns the first exact, case-sensitive match, or null when no
            // selector has that name.
            for (f = 0;f < CssTags.Count;f++)
            {
                Selector = (ExtCore_CssSelector)CssTags[f];
                if (Selector.Selector == strTag)
                {
                    return (Selector);
                }
            }
            return (null);
        }
    }
}
