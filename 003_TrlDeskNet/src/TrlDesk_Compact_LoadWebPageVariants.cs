/*
 * Loads the variants of the web page given by WebPageId, sorted by WebPageVariantId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadWebPageVariants:TrlDesk_Panel_Load {
		/// <summary>
		/// The caller sets this before LoadData; if it is left unset, the filter matches page 0.
		/// </summary>
		public int WebPageId;
		public TrlCore_SqlTable_WebPageVariant sqlwebpagevariant;
		
		public TrlDesk_Compact_LoadWebPageVariants(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=53710;
			this.WindowPreferenceVersion=1;
			this.Text="Load Web Page Variants";
		}
		
		public override void LoadData() {
			sqlwebpagevariant.AltWhere(sqlwebpagevariant.WebPageId,"=",WebPageId);
			// With only the id as the sort key, variants are listed in id order.
			sqlwebpagevariant.SetOrder(sqlwebpagevariant.WebPageVariantId);
			sqlwebpagevariant.SqlLoad();
		}
	}
}
