/*
 * Adapts a Windows Forms text box to Syncfusion's ISpellCheckerAdvEditorTools so the spell checker
 * can read, replace and select its text. Control and ControlToCheck both set the same TextBoxBase
 * field through an 'as' cast, so passing a control that is not a text box leaves the field null.
 * CurrentWord and Text both read and write the whole text of the box.
 */
using Syncfusion.Windows.Forms.Tools;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
internal class TextBoxSpellEditor : ISpellCheckerAdvEditorTools
{
  // Methods
  public TextBoxSpellEditor(Control control)
  {
      this.Control = control;
  }

  public void SelectText(int selectionStart, int selectionLength)
  {
      this.textBox.Select(selectionStart, selectionLength);
  }

  // Properties
  public System.Windows.Forms.Control Control
  {
      get
      {
          return this.textBox;
      }
      set
      {
          this.textBox = value as TextBoxBase;
      }
  }

  public string CurrentWord
  {
      get
      {
          return this.textBox.Text;
      }
      set
      {
          this.textBox.Text = value;
      }
  }

  public string Text
  {
      get
      {
          return this.textBox.Text;
      }
      set
      {
          this.textBox.Text = value;
      }
  }

  public Control ControlToCheck
  {
      get
      {
          return this.textBox;
      }
      set
      {
          this.textBox = value as TextBoxBase;
      }
  }

  // Fields
  private TextBoxBase textBox;

}
}
