using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_Derivation: ExtDesk_Panel_Info
	{
		public ExtCore.ExtCore_DescObj	descobj;

		public ExtDesk_GroupBox			GroupBox1;
		public ExtDesk_GroupBox			GroupBox2;

		public ExtDesk_RichTextPanel		ctlSymbolicSQL;
		public ExtDesk_RichTextPanel		ctlActualSQL;
		public ExtCore.ExtCore_SqlTable	sqltableBase;

		public ExtDesk_ToolStripSplitButton	ctlInsert;

		public string					SQLText;
		public string					SQLTextOriginal;


		public bool IsModified
		{
			get
			{
				if (SQLText == SQLTextOriginal)
					return false;

				return true;
			}
		}


		public ExtDesk_Compact_Derivation (ExtCore.ExtCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
		//
		// This window is unlike other windows, in that it does not launch as a modeless window. 70300
		//
			WindowId						= (int)ExtCore_Enum_Window.Derivation;
			WindowPreferenceVersion			= 3;
		}

		public string GetSymbolicSql()
		{
			string					sSymbolicSQL;

			sSymbolicSQL			= ctlSymbolicSQL.Text;
			sSymbolicSQL			= sSymbolicSQL.Trim();

			if (sSymbolicSQL == "")
			{
				if (descobj is ExtCore.ExtCore_DescBool)
					sSymbolicSQL	= "0";
				else if (descobj is ExtCore.ExtCore_DescDateTime)
					sSymbolicSQL	= "GETDATE ()";
				else if (descobj is ExtCore.ExtCore_DescString)
					sSymbolicSQL	= "''";
				else if (descobj is ExtCore.ExtCore_DescInteger)
					sSymbolicSQL	= "0";
				else if (descobj is ExtCore.ExtCore_DescDecimal)
					sSymbolicSQL	= "0.0";
			}

			return sSymbolicSQL;
		}

		public void LoadInsertList()
		{

			ctlInsert.AddMenuItem ("select sum ( ... ) from ... where ... = ... ",	OnClickInsert);
			ctlInsert.AddMenuItem ("select top (1) ... from ... where ... = ... order by ... desc",	OnClickInsert);

			ctlInsert.AddSeparator();

			ctlInsert.AddMenuItem ("[base] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[base].[ ] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[base].[identity] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[identity] ",	OnClickInsert);

			ctlInsert.AddSeparator();

			ctlInsert.AddMenuItem ("[table/] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/].[ ] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contact] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contact].[ ] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contact].[ContactId] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contribution] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contribution].[ ] ",	OnClickInsert);
			ctlInsert.AddMenuItem ("[table/Contribution].[ContactId] ",	OnClickInsert);
		}

		public void OnClickInsert (System.Object sender, System.EventArgs eventargs)
		{
			ExtDesk_ToolStripMenuItem		toolstripmenuitem;
			string						insert;

			if (sender is ExtDesk_ToolStripMenuItem)
			{
				toolstripmenuitem		= (ExtDesk_ToolStripMenuItem) sender;
				insert					= toolstripmenuitem.Text;
				toolstripmenuitem.Checked	= true;
				if (ctlInsert.toolstripmenuitemLastClicked != null)
					ctlInsert.toolstripmenuitemLastClicked.Checked			= false;

				ctlInsert.toolstripmenuitemLastClicked	= toolstripmenuitem;
			}
			else
			{
				if (ctlInsert.toolstripmenuitemLastClicked == null)
				{
					ctlInsert.ShowDropDown ();
					return;
				}

				toolstripmenuitem						= ctlInsert.toolstripmenuitemLastClicked;
				insert					= toolstripmenuitem.Text;
			}

			ctlSymbolicSQL.richtextbox.SelectionLength	= 0;
			ctlSymbolicSQL.richtextbox.SelectedText		= insert;
		}

		public void OnClickRefresh (System.Object sender, System.EventArgs eventargs)
		{
		//
		// Validate.
		//
			try
			{
				if (Validate (null, null) != DialogResult.OK)
					return;

			//
			// End Validation.
			//

				string			sActualSQL;

				sActualSQL				= ExtCore.ExtCore_SqlText.Translate_ToActual (context, GetSymbolicSql(), sqltableBase);
				ctlActualSQL.SetText (sActualSQL);

			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;

				ExtCore.ExtCore_Util.ProcessException_Core (context, e);
			}
		}

		public void OnClickUpgrade (System.Object sender, System.EventArgs eventargs)
		{
		//
		// This code only runs in the DEVELOPMENT environment.
		//
			try
			{
				ctlSymbolicSQL.Text			= ExtCore.ExtCore_SqlTable_FavoriteSearch.UpgradeSQL (context, ctlSymbolicSQL.Text, sqltableBase);

				ExtCore.ExtCore_Util.DisplayResult (context, "SQL text upgraded -- you'll still need to save the Format though");
			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;

				ExtCore.ExtCore_Util.ProcessException_Core (context, e);
			}
		}

		protected override void OnSizeChanged (System.EventArgs eventargs)
		{
			base.OnSizeChanged (eventargs);

			if (GroupBox1 == null)
				return;

			GroupBox1.Width				= PanelMain.Width - 20;
			GroupBox2.Width				= PanelMain.Width - 20;

			GroupBox1.Height			= (PanelMain.Height - 20) / 2;
			GroupBox2.Height			= (PanelMain.Height - 20) / 2;
			GroupBox2.Top				= GroupBox1.Bottom + 5;
		}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SQLTextOriginal				= SQLText;

			Text						= "Derivation SQL";
			SupportsResizing			= true;

			layout.OpenColumn();

			GroupBox1					= layout.OpenGroup ("Custom SQL derivation (provided by SybeTro for special cases)");

			ctlSymbolicSQL				= layout.CreateRichTextPanel (500, 140, true, false);

			layout.CloseGroup();
			layout.NewLine();

			GroupBox2					= layout.OpenGroup ("SQL generated from above");

			ctlActualSQL				= layout.CreateRichTextPanel (500, 140, true, false);

			layout.CloseGroup();

			layout.CloseColumn();

			ctlSymbolicSQL.AnchorAllSides();
			ctlActualSQL.AnchorAllSides();

			ExtDesk_ToolStripButton		tsbUpgrade;
			string						strSymbolicSQL;

			strSymbolicSQL				= ExtCore.ExtCore_SqlText.Translate_ToSymbolic (context, SQLText, sqltableBase);

			if (!context.global.Developer)
			{
				ctlSymbolicSQL.SetReadOnly (true);
			}

			if (descobj is ExtCore.ExtCore_DescBool)
			{
				if (strSymbolicSQL == "0")
					strSymbolicSQL = "";
			}
			else if (descobj is ExtCore.ExtCore_DescDateTime)
			{
				if (strSymbolicSQL == "GETDATE ()")
					strSymbolicSQL = "";
			}
			else if (descobj is ExtCore.ExtCore_DescString)
			{
				if (strSymbolicSQL == "''")
					strSymbolicSQL = "";
			}
			else if (descobj is ExtCore.ExtCore_DescInteger)
			{
				if (strSymbolicSQL == "0")
					strSymbolicSQL = "";
			}
			else if (descobj is ExtCore.ExtCore_DescDecimal)
			{
				if (strSymbolicSQL == "0.0")
					strSymbolicSQL = "";
			}

			ctlSymbolicSQL.Text			= strSymbolicSQL;
			ctlSymbolicSQL.ToolStrip.AddSeparator();

			if (context.global.Developer)
			{
				ctlInsert					= ctlSymbolicSQL.ToolStrip.AddSplitButton ("Insert", "Insert text", null, OnClickInsert);
				LoadInsertList();

				if (context.global.Developer)
				{
					tsbUpgrade					= ctlSymbolicSQL.ToolStrip.AddButton ("Upgrade", "Uupgrade the actual SQL text by replacing unqualified column names with column names prefixed with the table alias.", null, OnClickUpgrade, null);

					if (sqltableBase.TableId != (int)ExtCore_TableIds.User)
						tsbUpgrade.Enabled	= false;
				}
			}

			ctlActualSQL.SetReadOnly (true);

			ctlActualSQL.Text			= ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables (context, SQLText);
			ctlActualSQL.ToolStrip.AddSeparator();

			if (context.global.Developer)
			{
				ctlActualSQL.ToolStrip.AddButton ("Refresh", "Refresh the actual SQL text by taking the above text and replacing table and column symbols with actual table and column names." , null, OnClickRefresh, null);
			}

			if (!context.global.Developer)
			{
				if (Button_OK != null)
					Button_OK.Enabled	= false;
			}
		}

		public void Translate()
		{
			SQLText							= ExtCore.ExtCore_SqlText.Translate_ToActual (context, GetSymbolicSql(), sqltableBase);
			ctlActualSQL.SetText (SQLText);
		}

		protected override DialogResult Validate (System.Object sender, System.EventArgs evArgs)
		{
		//
		// Check user controls.
		//
			if (ExtCore.ExtCore_String.GetCount (context, ctlSymbolicSQL.Text, '(') != ExtCore.ExtCore_String.GetCount (context, ctlSymbolicSQL.Text, ')'))
			{
				ExtCore.ExtCore_Util.DisplayError (context, "You have unmatched parentheses.  For every opening parenthesis, you need a closing one.");
				return DialogResult.Abort;
			}


			Translate();

			return DialogResult.OK;
		}
	}
}
