/*
 * Shows any table chosen from a tree node as an editable, exportable generic list. Launch copies
 * the prototype table stored on the node, marks every plain, non-identity, non-derived field
 * editable, joins the search tables and opens the list as an MDI child of the main window. The
 * heading and select list start with the include column when the table has one. They then add the
 * identity, picking an integer identity, then a long one, then the table's identity descriptors,
 * and finally let the table add its own columns. The audit count column links to a pair of dialogs
 * that load and show the updates for that record.
 */
namespace ExtDeskNet
{
	using System.Windows.Forms;
	using System.Drawing;

	using ExtCore;


	public	class ExtDesk_List_Generic : ExtDesk_Panel_List
	{
		////////////////////////////////////////////////////////////////
		public ExtDesk_List_Generic
		(
			ExtCore_Context						context
		)
		////////////////////////////////////////////////////////////////
			:
			base(context)
		{
			// Both startup-load flags are off, so opening the list does not fill the grid by
			// itself.
			this.ShowSummary_All					=	true;
			this.ShowIncludeColumn					=	true;
			this.AllowExport						=	true;
			this.AllowEdit							=	true;
			this.LoadDataGridAtStartup				=	false;
			this.LoadDataGridAtStartup_AutoSetLogic	=	false;
			this.UseGenericSearchIfNeeded			=	true;
			this.LaunchTitle						=	"Generic List";
			this.LaunchProgressMessage				=	"Preparing generic list...";
		}


		////////////////////////////////////////////////////////////////
		public static void Launch
		(
			ExtCore_Context						context,
			ExtDesk_TreeNode					treenode
		)
		////////////////////////////////////////////////////////////////
		{
			ExtDesk_Global					global		=	context.GlobalDesk();
			ExtCore_SqlTable					prototable	=	(ExtCore_SqlTable)treenode.TagAlternate;
			// The list works on a new instance created from the prototype stored on the tree node,
			// on the same database.
			ExtCore_SqlTable					sqltable	=	prototable.CreateNewInstance(prototable.sqldatabase);
			sqltable.CreateDescriptors_Common();

			foreach (ExtCore_DescObj desc in sqltable.FieldList)
			{
				// Identity fields, and fields with a derivation or a derivation handler, keep
				// their current edit setting; every other field is made editable.
				if (
					desc != sqltable.descintegerIdentity	&&
					desc != sqltable.desclongIdentity 		&& 
					desc.Derivation == null					&& 
					desc.Handler_GetDerivation == null		&& 
					desc.Handler_GetDerivationAdditional == null
					)
				{
					desc.AllowEdit					=	true;
				}
			}

			sqltable.JoinSearchTables();

			ExtDesk_List_Generic			list		=	new ExtDesk_List_Generic(treenode.context);
			// The list's creator is the main MDI window rather than a form, since the launch comes
			// from a tree node.
			list.formCreator						=	global.MdiParent;
			list.sqltable							=	sqltable;
			list.LaunchAsMDIForm(true,null);
		}


		////////////////////////////////////////////////////////////////
		public void OnLink_UpdateCount
		(
			int								introw,
			int								intId
		)
		////////////////////////////////////////////////////////////////
		{
			// Registered in RegisterLinks for the audit count column; intId comes with the integer
			// identity descriptor given there.
			ExtDesk_DataGridUnit_UpdateHeader datagridupdateheader	=	new ExtDesk_DataGridUnit_UpdateHeader(context);
			datagridupdateheader.IncludeTableColumns		=	false;
			datagridupdateheader.IncludeTransactionColumns	=	true;
			datagridupdateheader.IncludeSessionColumns		=	true;
			datagridupdateheader.SpecifyParentForm(this.formContainer);
			datagridupdateheader.LaunchLinksModally			=	true;
			datagridupdateheader.Prepare();

			ExtCore_SqlTable_UpdateHeader	sqlupdateheader			=	datagridupdateheader.sqlupdateheader;
			// The first modal dialog loads the update headers for this table name and row key into
			// sqlupdateheader; the second dialog gets the same object and displays them.
			ExtDesk_Compact_LoadUpdateHeaders	gridloadupdateheaders	=	new ExtDesk_Compact_LoadUpdateHeaders(context,this.formContainer);
			gridloadupdateheaders.TableName				=	sqltable.TableName;
			gridloadupdateheaders.RowKey				=	intId;
			gridloadupdateheaders.sqlupdateheader		=	sqlupdateheader;
			gridloadupdateheaders.LaunchAsModalDialog();
			gridloadupdateheaders.FreeResources();

			ExtDesk_Compact_UpdateHeader		panelupdateheader	=	new ExtDesk_Compact_UpdateHeader(context,this.formContainer);
			panelupdateheader.Size						=	new Size(780,340);
			panelupdateheader.Text						=	"Updates for Record Id " + intId.ToString();
			panelupdateheader.datagridupdateheader		=	datagridupdateheader;
			panelupdateheader.sqlupdateheader			=	sqlupdateheader;
			panelupdateheader.LaunchAsModalDialog();
			panelupdateheader.FreeResources();
		}


		////////////////////////////////////////////////////////////////
		protected override void PrepareControls
		(
			ExtDesk_Panel					panel,
			ExtDesk_Layout					layout
		)
		////////////////////////////////////////////////////////////////
		{
			SetWindowTitle("List - Table " + sqltable.DebugName);
			// Links are registered as the controls are prepared, after Launch has assigned
			// sqltable.
			RegisterLinks();
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareMenu_Edit
		(
			ExtDesk_ToolStripDropDownButton		menuedit,
			ExtDesk_ToolStripMenuItem			menueditinternal
		)
		////////////////////////////////////////////////////////////////
		{
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareMenu_File
		(
			ExtDesk_ToolStripDropDownButton		menufile,
			ExtDesk_ToolStripMenuItem			menufileinternal
		)
		////////////////////////////////////////////////////////////////
		{
		}


		////////////////////////////////////////////////////////////////
		public void RegisterLinks()
		////////////////////////////////////////////////////////////////
		{
			sqltable.AuditCount.RegisterLink(OnLink_UpdateCount,sqltable.descintegerIdentity);
		}


		////////////////////////////////////////////////////////////////
		public override void SetHeading()
		////////////////////////////////////////////////////////////////
		{
			DeleteAllColumns();
			if (sqltable.Include != null)
			{
				CreateIncludeColumn();
			}
			if (sqltable.descintegerIdentity != null)
			{
				CreateTextBoxColumn				(sqltable.descintegerIdentity,	"ID"	,	50);
			}
			else if (sqltable.desclongIdentity != null)
			{
				CreateTextBoxColumn				(sqltable.desclongIdentity,		"ID"	,	60);
			}
			else if (sqltable.IdentityDescriptors != null)
			{
				ExtCore_DescObj							desc;
				
				// A composite key gets one column per integer or string descriptor, each 50 wide
				// and titled with its display name; other descriptor types get no column, although
				// SetSqlSelect still selects them.
				for (int i=0;i<sqltable.IdentityDescriptors.Count;i++)
				{
					desc						=	sqltable.IdentityDescriptors[i];
					if (desc is ExtCore_DescInteger)
					{
						CreateTextBoxColumn			(desc,							desc.DisplayName,	50);
					}
					else if (desc is ExtCore_DescString)
					{
						CreateTextBoxColumn			(desc,							desc.DisplayName,	50);
					}
				}
			}

			// The table adds its own remaining columns after the identity.
			sqltable.ListGeneric_SetHeading(this);
		}


		////////////////////////////////////////////////////////////////
		public override void SetSqlOrder()
		////////////////////////////////////////////////////////////////
		{
			// Rows are sorted by the single identity column; with only identity descriptors,
			// strOrder is left as it was.
			if (sqltable.descintegerIdentity != null)
			{
				sqltable.strOrder				=	sqltable.descintegerIdentity.SqlColName;
			}
			else if (sqltable.desclongIdentity != null)
			{
				sqltable.strOrder				=	sqltable.desclongIdentity.SqlColName;
			}
		}


		////////////////////////////////////////////////////////////////
		public override void SetSqlSelect()
		////////////////////////////////////////////////////////////////
		{
			SelectClear();
			if (sqltable.Include != null)
			{
				SelectColumn					(sqltable.Include);
			}
			if (sqltable.descintegerIdentity != null)
			{
				SelectColumn					(sqltable.descintegerIdentity);
			}
			else if (sqltable.desclongIdentity != null)
			{
				SelectColumn					(sqltable.desclongIdentity);
			}
			else if (sqltable.IdentityDescriptors != null)
			{
				ExtCore_DescObj							desc;
				
				for (int i=0;i<sqltable.IdentityDescriptors.Count;i++)
				{
					desc						=	sqltable.IdentityDescriptors[i];
					SelectColumn				(desc);
				}
			}

			sqltable.ListGeneric_Select();
		}
	}
}
