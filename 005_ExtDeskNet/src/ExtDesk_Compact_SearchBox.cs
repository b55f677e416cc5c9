/*
 * Lists string choices with check boxes and turns the checked ones into an SQL condition.
 * PrepareControls fills the list from the array passed to the constructor, and GetSql reads the
 * checks afterward.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_SearchBox : ExtDesk_Panel_Info
	{
		public ExtDesk_CheckedListBox checkedlistboxChoices;

		public ExtCore_ArrayList arraylistChoices;

		public ExtDesk_Compact_SearchBox( ExtCore_Context context, System.Windows.Forms.Control controlOwner, ExtCore_ArrayList arraylist ) : base( context, controlOwner )
			{
			WindowId = 51953;
			WindowPreferenceVersion = 1;
			arraylistChoices = arraylist;
			}

		/// <summary>
		/// Each checked item yields a column = text relation, and these are joined with OR; with
		/// nothing checked the result stays the empty string. Example: "A" and "C" checked on
		/// column "Kind" give the OR of Kind = A and Kind = C.
		/// </summary>
		public string GetSql( string strColumnName )
			{
			string strFinal           = "";
			string strWhere;
			ExtDesk_ListBoxItem item;

			for ( int i = 0; i < checkedlistboxChoices.Items.Count; i ++ )
				{
				item = checkedlistboxChoices.GetItem( i );

				if ( checkedlistboxChoices.GetItemChecked( i ) )
					{
					strWhere = ExtCore_SqlTable.StringFromRelation( context, strColumnName, "=", item.Text );
					strFinal = ExtCore_SqlTable.StringFromOr( context, strFinal, strWhere );
					}
				}
            return strFinal;
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			layout.OpenGroup( "Choices" );

			checkedlistboxChoices = layout.CreateCheckedListBox( 150, 100 );

            for (int i = 0; i < arraylistChoices.Count; i++)
                {
                // Each entry is cast to string and stored with its index.
                checkedlistboxChoices.Add((string)arraylistChoices[i], i);
                }

            layout.CloseGroup();
			}

		/// <summary>
		/// Accepts any selection, including none.
		/// </summary>
		protected override System.Windows.Forms.DialogResult Validate( Object sender, EventArgs evArgs)
			{
			return System.Windows.Forms.DialogResult.OK;
			}
		}
	}
