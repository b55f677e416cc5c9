// Stand-in for Syncfusion.Windows.Forms.Tools.SpellCheckerAdv (Syncfusion Essential Studio for Windows Forms, not
// served here), the members the code calls: SpellCheck over an ISpellCheckerAdvEditorTools editor. Words are checked
// against the system word list (one word a line, /usr/share/dict/words, e.g. Debian's wamerican); each unknown word
// is selected in the editor and shown in a dialog with close words from the list to change it to, or to ignore.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class SpellCheckerAdv
    {
        private static readonly string[] WordListPaths = { "/usr/share/dict/words", "/usr/share/dict/american-english" };
        private static HashSet<string> words;

        private readonly HashSet<string> ignoreAll = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Walks the editor's text word by word and asks about each word not in the word list.</summary>
        public void SpellCheck(ISpellCheckerAdvEditorTools editor)
        {
            HashSet<string> dictionary = LoadWords();
            if (dictionary.Count == 0)
            {
                MessageBox.Show("No word list was found for the spelling check (" + string.Join(", ", WordListPaths) + ").", "Spelling");
                return;
            }

            int start = 0;
            while (true)
            {
                Match match = Regex.Match(editor.Text.Substring(Math.Min(start, editor.Text.Length)), @"[A-Za-z]+(?:'[A-Za-z]+)*");
                if (!match.Success)
                {
                    break;
                }
                int wordStart = start + match.Index;
                string word = match.Value;
                start = wordStart + word.Length;
                if (dictionary.Contains(word) || ignoreAll.Contains(word))
                {
                    continue;
                }

                editor.SelectText(wordStart, word.Length);
                using (SpellCheckerAdvDialog dialog = new SpellCheckerAdvDialog(word, Suggest(dictionary, word)))
                {
                    DialogResult result = dialog.ShowDialog(editor.ControlToCheck);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (result == DialogResult.Ignore && dialog.IgnoreAll)
                    {
                        ignoreAll.Add(word);
                    }
                    if (result == DialogResult.OK && dialog.ChangeTo != word)
                    {
                        Replace(editor, wordStart, word.Length, dialog.ChangeTo);
                        start = wordStart + dialog.ChangeTo.Length;
                    }
                }
            }
            MessageBox.Show("The spelling check is complete.", "Spelling");
        }

        /// <summary>Replaces the selected word; a text box keeps the rest of its text (and formatting) as it is.</summary>
        private static void Replace(ISpellCheckerAdvEditorTools editor, int wordStart, int length, string changeTo)
        {
            if (editor.ControlToCheck is TextBoxBase textbox)
            {
                textbox.Select(wordStart, length);
                textbox.SelectedText = changeTo;
            }
            else
            {
                editor.Text = editor.Text.Substring(0, wordStart) + changeTo + editor.Text.Substring(wordStart + length);
            }
        }

        private static HashSet<string> LoadWords()
        {
            if (words == null)
            {
                words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (string path in WordListPaths)
                {
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            if (line.Trim() != "") words.Add(line.Trim());
                        }
                        break;
                    }
                }
            }
            return words;
        }

        /// <summary>The listed words one letter change away (drop, swap, replace or insert), in the word's capitalisation.</summary>
        private static List<string> Suggest(HashSet<string> dictionary, string word)
        {
            string lower = word.ToLowerInvariant();
            SortedSet<string> found = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            const string letters = "abcdefghijklmnopqrstuvwxyz'";
            for (int i = 0; i <= lower.Length; i++)
            {
                string head = lower.Substring(0, i);
                string tail = lower.Substring(i);
                if (tail.Length > 0) found.Add(head + tail.Substring(1));
                if (tail.Length > 1) found.Add(head + tail[1] + tail[0] + tail.Substring(2));
                foreach (char c in letters)
                {
                    if (tail.Length > 0) found.Add(head + c + tail.Substring(1));
                    found.Add(head + c + tail);
                }
            }
            List<string> suggestions = new List<string>();
            foreach (string candidate in found)
            {
                if (candidate.Length > 0 && candidate != lower && dictionary.Contains(candidate))
                {
                    suggestions.Add(char.IsUpper(word[0]) ? char.ToUpperInvariant(candidate[0]) + candidate.Substring(1) : candidate);
                }
            }
            return suggestions;
        }
    }

    /// <summary>The dialog for one unknown word: Change (OK), Ignore / Ignore All (Ignore) or Cancel.</summary>
    internal class SpellCheckerAdvDialog : Form
    {
        private readonly TextBox textChangeTo = new TextBox();
        private readonly ListBox listSuggestions = new ListBox();

        public bool IgnoreAll { get; private set; }

        public string ChangeTo { get { return textChangeTo.Text; } }

        public SpellCheckerAdvDialog(string word, List<string> suggestions)
        {
            Text = "Spelling";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 230);

            Controls.Add(new Label { Text = "Not in word list: " + word, Location = new Point(10, 10), Size = new Size(260, 20) });
            Controls.Add(new Label { Text = "Change to:", Location = new Point(10, 36), Size = new Size(70, 20) });
            textChangeTo.Location = new Point(80, 34);
            textChangeTo.Size = new Size(190, 20);
            textChangeTo.Text = suggestions.Count > 0 ? suggestions[0] : word;
            Controls.Add(textChangeTo);
            listSuggestions.Location = new Point(10, 64);
            listSuggestions.Size = new Size(260, 150);
            listSuggestions.Items.AddRange(suggestions.ToArray());
            listSuggestions.SelectedIndexChanged += (sender, e) => { if (listSuggestions.SelectedItem != null) textChangeTo.Text = (string)listSuggestions.SelectedItem; };
            listSuggestions.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };
            Controls.Add(listSuggestions);

            Button buttonChange = AddButton("Change", 10, DialogResult.OK);
            AddButton("Ignore", 40, DialogResult.Ignore);
            AddButton("Ignore All", 70, DialogResult.Ignore).Click += (sender, e) => { IgnoreAll = true; };
            CancelButton = AddButton("Cancel", 110, DialogResult.Cancel);
            AcceptButton = buttonChange;
        }

        private Button AddButton(string text, int y, DialogResult result)
        {
            Button button = new Button { Text = text, Location = new Point(285, y), Size = new Size(85, 25), DialogResult = result };
            Controls.Add(button);
            return button;
        }
    }
}
