/*
 * Builds source code that declares an SQL column from a column name, a type, a length and the
 * virtual or identity choices, and shows it in a read-only box that can be copied. Each input
 * change runs SetEnableState and then Generate, which copies the control values into the shared
 * CodeGenerator_Column and redisplays its text. SetEnableState keeps the inputs consistent:
 * identity and virtual exclude each other, identity needs an Integer or Long type, and length
 * applies only to String. Once CreateColumn has run, columnCreated keeps Create Column disabled,
 * and later Copy clicks only copy.
 */
using ExtDeskNet;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_GenerateCode_Column: TrlDesk_Panel_Form
   {
      ExtDeskNet.ExtDesk_Button ctlCopy;
      ExtDeskNet.ExtDesk_Button ctlCreateColumn;

      public ExtDeskNet.ExtDesk_CheckBox ctlIdentity;
      public ExtDeskNet.ExtDesk_CheckBox ctlVirtual;
      public ExtDeskNet.ExtDesk_ComboBox ctlType;
      public ExtDeskNet.ExtDesk_IntegerBox ctlLength;
      
      public ExtDeskNet.ExtDesk_TextBox ctlColumnPropertyName;
      public ExtDeskNet.ExtDesk_RichTextBox ctlSourceCode;

      public TrlCore.CodeGenerator_Column Generator;

      /// <summary>
      /// Set once the column has been created from either button; SetEnableState reads it to keep
      /// Create Column disabled afterwards.
      /// </summary>
      bool columnCreated = false;
         
      public TrlDesk_Compact_GenerateCode_Column (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 1;
         WindowPreferenceVersion = 1;
      }
      public void Generate ()
      {
         // With no column name there is nothing to generate, so the output is cleared and the
         // generator keeps its previous settings.
         if (this.ctlColumnPropertyName.Text == "")
         {
            this.ctlSourceCode.Text = "";

            return;
         }

         this.Generator.ColumnPropertyName = this.ctlColumnPropertyName.Text;

         var item = this.ctlType.GetItem();

         this.Generator.descobjType = (ExtCore.ExtCore_DescObj) item.Tag;

         this.Generator.Length = this.ctlLength.Data;

         this.Generator.isIdentity = this.ctlIdentity.Checked;

         this.Generator.isVirtual = this.ctlVirtual.Checked;
            
         this.Generator.Generate();
            
         // The field and property texts are separated by line breaks, while the last two parts are
         // joined directly.
         this.ctlSourceCode.Text = this.Generator.FieldText + "\r\n" + this.Generator.PropertyText + "\r\n" + this.Generator._ID_Text + this.Generator._CL_Text;
      }
      public static void Launch (object sender, System.EventArgs evArgs)
      {
         // Launch has the signature of an event handler: the context comes from the sender, and
         // the panel is freed once the modal dialog closes.
         var context = (TrlCore.TrlCore_Context) sender.GetContext();
         
         var panel = new TrlDeskNet.TrlDesk_Compact_GenerateCode_Column(context, null);
         
         panel.Prepare();
         
         panel.LaunchAsModalDialog();

         panel.FreeResources();
      }
      public void OnClickCopy (object sender, System.EventArgs eventArgs)
      {
         // The first copy also creates the column, so copied code always follows a CreateColumn
         // call.
         if (this.columnCreated == false)
         {
            this.Generator.CreateColumn();
            
            SetEnableState();
            
            Generate();
            
            // SetEnableState above still sees columnCreated as false and re-enables Create Column,
            // so it is disabled again here before the flag is set.
            this.ctlCreateColumn.Enabled = false;

            this.columnCreated = true;
         }
         
         this.ctlSourceCode.OnClickCopy(sender, eventArgs);
      }
      public void OnClickCreateColumn (object sender, System.EventArgs eventArgs)
      {
         this.Generator.CreateColumn();
         
         SetEnableState();
         
         Generate();
         
         // As in OnClickCopy, SetEnableState ran while columnCreated was still false, so the
         // button is disabled explicitly here.
         this.ctlCreateColumn.Enabled = false;
         
         this.columnCreated = true;
      }
      public void OnCheckChanged (object sender, System.EventArgs eventargs)
      {
         SetEnableState();
         
         Generate();
      }
      public void OnSelectedIndexChanged (object sender, System.EventArgs eventargs)
      {
         var item = this.ctlType.GetItem();

         this.Generator.descobjType = (ExtCore.ExtCore_DescObj) item.Tag;

         // Identity applies only to Integer and Long, and String starts with a length of 255 while
         // other types get 0. These values are assigned without firing events, so the text and
         // check handlers do not also regenerate, leaving one SetEnableState and Generate below.
         if (!(this.Generator.descobjType is ExtCore.ExtCore_DescInteger || this.Generator.descobjType is ExtCore.ExtCore_DescLong)) this.ctlIdentity.AssignWithoutFiringEvents(false); 

         if (this.Generator.descobjType is ExtCore.ExtCore_DescString) this.ctlLength.AssignWithoutFiringEvents(255);
         else this.ctlLength.AssignWithoutFiringEvents(0);
         
         SetEnableState();
         
         Generate();
      }
      public void OnTextChanged (object sender, System.EventArgs eventargs)
      {
         SetEnableState();
         
         Generate();
      }
      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {
         this.Text = "Code Generation - SQL Column Declaration";

         this.SupportsResizing = true;
         
         this.Generator = new TrlCore.CodeGenerator_Column(context);

         layout.OpenSection();

         layout.OpenColumn();

         this.ctlColumnPropertyName = layout.CreateTextBox("Column Name", 200, 255);

         this.ctlType = layout.CreateComboBox("Column Type", 200, 255);

         this.ctlLength = layout.CreateIntegerBox("Length", 60);

         layout.CloseColumn();
         
         layout.OpenColumn();
         
         this.ctlVirtual = layout.CreateCheckBox("Virtual column", 200);
      
         this.ctlIdentity = layout.CreateCheckBox("Identity column", 200);
         
         layout.CloseColumn();

         layout.CloseSection();

         layout.OpenSection();

         layout.OpenColumn();
         
         this.ctlSourceCode = layout.CreateRichTextBox(800, 400, true);

         this.ctlSourceCode.SetReadOnly(true);

         this.ctlSourceCode.AnchorAllSides();

         layout.CloseColumn();

         layout.CloseSection();
         
         this.ctlVirtual.RegisterCheckedChanged(OnCheckChanged);

         this.ctlIdentity.RegisterCheckedChanged(OnCheckChanged);
         
         this.ctlType.Add("Boolean", new ExtCore.ExtCore_DescBool(context));
         this.ctlType.Add("DateTime", new ExtCore.ExtCore_DescDateTime(context));
         this.ctlType.Add("Decimal", new ExtCore.ExtCore_DescDecimal(context));
         this.ctlType.Add("Geography", new ExtCore.ExtCore_DescGeography(context));
         this.ctlType.Add("Image", new ExtCore.ExtCore_DescImage(context));
         this.ctlType.Add("Integer", new ExtCore.ExtCore_DescInteger(context));
         this.ctlType.Add("Long", new ExtCore.ExtCore_DescLong(context));
         this.ctlType.Add("String", new ExtCore.ExtCore_DescString(context));
         this.ctlType.Add("Xml", new ExtCore.ExtCore_DescXml(context));
         
         // SelectedIndex is set before the change handler is registered, so no handler runs here;
         // the generator's type is therefore set directly to a Boolean descriptor to match the
         // first item.
         this.ctlType.SelectedIndex = 0;
         
         this.Generator.descobjType = new ExtCore.ExtCore_DescBool(context);
         
         this.ctlType.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
         
         this.ctlColumnPropertyName.RegisterTextChanged(OnTextChanged);
         
         this.ctlLength.RegisterTextChanged(OnTextChanged);

         CreateControlButton_Close();
         
         // The buttons must exist before SetEnableState runs below, because it sets
         // ctlCreateColumn.
         this.ctlCreateColumn = CreateControlButton("Create Column", 120, OnClickCreateColumn);
         
         this.ctlCopy = CreateControlButton("Copy to Clipboard", 120, OnClickCopy);
         
         SetEnableState();
      }
      public void SetEnableState ()
      {
         // A blank or space-only name disables every input and Create Column; the Copy button is
         // not changed here.
         if (this.ctlColumnPropertyName.Text.TrimEnd() == "")
         {
            this.ctlType.Enabled = false;
            this.ctlLength.Enabled = false;
            this.ctlVirtual.Enabled = false;
            this.ctlIdentity.Enabled = false;
            this.ctlCreateColumn.Enabled = false;
            
            return;
         }

         this.ctlType.Enabled = true;
         
         this.ctlVirtual.Enabled = true;
         if (this.ctlIdentity.Checked == true) this.ctlVirtual.Enabled = false;

         var item = this.ctlType.GetItem();
      
         var descobj = (ExtCore.ExtCore_DescObj) item.Tag;
         
         if (descobj is ExtCore.ExtCore_DescString)
         {
            this.ctlLength.Enabled = true;
         }
         else
         {
            this.ctlLength.Enabled = false;
         }

         // Virtual checked disables identity, and identity checked disables virtual above, so only
         // one of them can be turned on. Otherwise identity is offered only for Integer or Long;
         // choosing Decimal, for example, disables it.
         if (this.ctlVirtual.Checked == true) this.ctlIdentity.Enabled = false;
         else
         {
            if (descobj is ExtCore.ExtCore_DescInteger || descobj is ExtCore.ExtCore_DescLong)
            {
               this.ctlIdentity.Enabled = true;
            }
            else
            {         
               this.ctlIdentity.Enabled = false;
            }
         }

         if (this.columnCreated == true) this.ctlCreateColumn.Enabled = false;
         else this.ctlCreateColumn.Enabled = true;
      }
   }
}
