/*
 * Edits one product record in a tabbed card. The main section binds description, type, event,
 * code, prices, stock and shipping flags to a product table joined to its event. An HTML tab
 * generates buy-now button code for a web store, and an image tab shows the stored picture. Delete
 * is refused while events, order lines or legacy notion records reference the product. The button
 * HTML depends on the saved product id and the two URL boxes, so it is rebuilt after each save and
 * whenever a copy button is pressed.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Product : TrlDesk_Panel_Card
	{
		private ExtDesk_CheckBox			ctlConsiderCompleteWhenOrdered;
		private ExtDesk_ComboBox			ctlProductType;
		private ExtDesk_DecimalBox			ctlCost;
		private ExtDesk_DecimalBox			ctlPrice;
		private ExtDesk_PicturePanel		ctlImage;
		private ExtDesk_RichTextBox			ctlButtonHtml;
		private ExtDesk_TextBox				ctlUrlReturn;
		private ExtDesk_TextBox				ctlUrlThankyou;

		private ExtDesk_TextBox				ctlCode;
		private ExtDesk_TextBox				ctlEvent;
		private ExtDesk_TextBox				ctlName;
		private TrlCore_SqlTable_Product	sqlproduct;

		public TrlDesk_Card_Product(TrlCore_Context context, object objCreator)
			: base(context, objCreator)
		{
			WindowId = 52077;
			WindowPreferenceVersion = 1;

			IncludeTabControl = true;

			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowDeleteButton = true;
			ShowPrintButton = false;
			ShowSaveAndCloseButton = true;

			EnableMenuEdit = true;

			sqlproduct = new TrlCore_SqlTable_Product(context);
			// Uses an outer join so products with no event still load; the event name comes from
			// the joined table.
			sqlproduct.JoinOuter_Event();

			sqlproduct.SelectColumn(sqlproduct.Capacity);
			sqlproduct.SelectColumn(sqlproduct.Code);
			sqlproduct.SelectColumn(sqlproduct.ConsiderCompleteWhenOrdered);
			sqlproduct.SelectColumn(sqlproduct.Description);
			sqlproduct.SelectColumn(sqlproduct.EventId);
			sqlproduct.SelectColumn(sqlproduct.IsSalesTaxExempt);
			sqlproduct.SelectColumn(sqlproduct.ItemHasFreeShipping);
			sqlproduct.SelectColumn(sqlproduct.MaxOrderQuantity);
			sqlproduct.SelectColumn(sqlproduct.ProductId);
			sqlproduct.SelectColumn(sqlproduct.ProductTypeId);
			sqlproduct.SelectColumn(sqlproduct.QuantityOnHand);
			sqlproduct.SelectColumn(sqlproduct.UnitCost);
			sqlproduct.SelectColumn(sqlproduct.UnitHandlingFee);
			sqlproduct.SelectColumn(sqlproduct.UnitPrice);

			sqlproduct.SelectColumn(sqlproduct.sqlevent.EventId);
			sqlproduct.SelectColumn(sqlproduct.sqlevent.EventName);

			sqltable = sqlproduct;
		}

		/// <summary>
		/// Checks three referencing tables in turn and stops at the first with a nonzero count,
		/// showing how many rows refer to the product. StandardDelete runs only when all three
		/// counts are zero. For example, 2 event links give an error naming 2 event(s), and order
		/// lines are then not counted at all.
		/// </summary>
		public override void ActionDelete()
		{
			int count;

			TrlCore_SqlTable_EventProduct sqleventproduct = new TrlCore_SqlTable_EventProduct(context);
			sqleventproduct.AltWhere(sqleventproduct.ProductId, "=", sqlproduct.ProductId.Data);
			count = sqleventproduct.GetCount();

			if (count != 0)
			{
				ExtDesk_Util.DisplayError("Cannot delete product \"" + sqlproduct.GetDescription() + "\" -- it is referenced by " + count.ToString() + " event(s).");
			}
			else
			{
				TrlCore_SqlTable_OrderLine sqlorderline = new TrlCore_SqlTable_OrderLine(context);
				sqlorderline.AltWhere(sqlorderline.ProductId, "=", sqlproduct.ProductId.Data);
				count = sqlorderline.GetCount();

				if (count != 0)
				{
					ExtDesk_Util.DisplayError("Cannot delete product \"" + sqlproduct.GetDescription() + "\" -- it is referenced by " + count.ToString() + " order line(s).");
				}
				else
				{
					TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);
					sqlvotermarketingnotion.AltWhere(sqlvotermarketingnotion.ProductId, "=", sqlproduct.ProductId.Data);
					count = sqlvotermarketingnotion.GetCount();

					if (count != 0)
					{
						ExtDesk_Util.DisplayError("Cannot delete product \"" + sqlproduct.GetDescription() + "\" -- it is referenced by " + count.ToString() + " legacy contact notion record(s).");
					}
					else
						StandardDelete();
				}
			}
		}

		/// <summary>
		/// Builds the form for one buy-now button, with blank URL boxes falling back to placeholder
		/// defaults. An unsaved product (id 0) gets an instruction text instead of a form, because
		/// the form needs the product id.
		/// </summary>
		public string Code_ButtonHtml()
		{
			var html = new System.Text.StringBuilder();
			int id;
			string returnurl;
			string confirmurl;

			if (ctlUrlReturn.Text.Trim() != "")
			{
				returnurl = ctlUrlReturn.Text;
			}
			else
			{
				returnurl = "https://www.mydomain.com/";
			}

			if (ctlUrlThankyou.Text.Trim() != "")
			{
				confirmurl = ctlUrlThankyou.Text;
			}
			else
			{
				confirmurl = "https://www.mydomain.com/thankyou.htm";
			}

			id = sqlproduct.ProductId.Data;

			if (id == 0)
				html.AppendLine("Please save your new marketing notion to\ngenerate buy now buttons html code.");
			else
			{
				// The form name carries the id so that addtocart, which looks the form up by name,
				// reads this button's fields. Submitting runs addtocart, then goes to the fullurl
				// it filled, and returns false to cancel the normal submit.
				html.AppendLine("<form name=\"cartbutton-" + id.ToString() + "\" onsubmit='javascript:addtocart(this);location.href=fullurl.value;return false'>");
				html.AppendLine("<div>");
				html.AppendLine("<div>" + sqlproduct.Description.Text + "</div>");
				html.AppendLine("<span>QTY</span>");
				// The database name is sent as clientid and becomes the first path segment of the
				// cart address.
				html.AppendLine("<input type=\"hidden\" name=\"clientid\" value=\"" + sqlproduct.sqldatabase.DatabaseNameProperty + "\" />");
				html.AppendLine("<input type=\"hidden\" name=\"notionid\" value=\"" + id.ToString() + "\" />");
				html.AppendLine("<input type=\"hidden\" name=\"returnurl\" value=\"" + returnurl + "\" />");
				html.AppendLine("<input type=\"hidden\" name=\"confirmurl\" value=\"" + confirmurl + "\" />");
				html.AppendLine("<input type=\"hidden\" name=\"fullurl\" />");
				html.AppendLine("<input name=\"qty\" value=\"1\" size=\"3\" type=\"text\" />");
				html.AppendLine("<input src=\"images/addtocart.png\" type=\"image\" alt=\"Add To Cart\" name=\"_AddToCart\" />");
				html.AppendLine("</div>");
				html.AppendLine("</form>");
			}

			return html.ToString();
		}

		/// <summary>
		/// Returns the script that every generated button form calls; one copy per page is enough.
		/// </summary>
		public string Code_ButtonJavaScript()
		{
			var html = new System.Text.StringBuilder();

			//  The script should always reside within HTML document starting with
			//  script tag and ending with closing script tag.
			html.AppendLine("<script type=\"text/javascript\">");

			//  The addtocart form/function is called when the buy now button is clicked
			//  on.  You must fully/properly qualifty all of your urls, even if the
			//  destination urls are in your site.  Example:  returnurl
			//  Your return and thank you urls can be soley in your domain.  Your shopping
			//  cart urls must be in the shopping cart domain.
			html.AppendLine("function addtocart(formid)");
			html.AppendLine("   {");
			html.AppendLine("   var clientid   = document.forms[formid.name].clientid;");
			html.AppendLine("   var notionid   = document.forms[formid.name].notionid;");
			html.AppendLine("   var fullurl    = document.forms[formid.name].fullurl;");
			html.AppendLine("   var qty        = document.forms[formid.name].qty;");
			html.AppendLine("   var returnurl  = document.forms[formid.name].returnurl;");
			html.AppendLine("   var confirmurl = document.forms[formid.name].confirmurl;");
			html.AppendLine("");
			// Builds the cart address from clientid, then item as id, a hyphen and the quantity,
			// then both return URLs. Product 42 with quantity 3 gives item=42-3.
			html.AppendLine("   fullurl.value = \"https://www.cart-host.example/\" + clientid.value + \"/shoppingcart.aspx?item=\" + notionid.value + \"-\" + qty.value + \"&returnurl=\" + returnurl.value + \"&confirmurl=\" + confirmurl.value;");
			html.AppendLine("   // alert (fullurl.value);");
			html.AppendLine("   }");

			html.AppendLine("</script>");

			return html.ToString();
		}

		/// <summary>
		/// Adds the HTML tab. It must run after the URL boxes exist, because Code_ButtonHtml reads
		/// them.
		/// </summary>
		public void CreatePage_HTML()
		{
			ExtDesk_TabPage page = CreateTabPage("HTML");

			ExtDesk_Layout layout = page.OpenLayout();

			layout.CreateLabel("(Buy Now) Button HTML code, Copy/Paste into your website.", 310, true);

			layout.y = layout.y + 2;

			var ctlCopyJavaScript = layout.CreateButton("    Step 1) Copy JavaScript", 150, OnClickCopyJavaScript);
			ctlCopyJavaScript.Image = ExtDesk_Icon.copy_clipboard16;
			ctlCopyJavaScript.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

			var ctlCopyHTML = layout.CreateButton("    Step 2) Copy Html", 125, OnClickCopyHTML);
			ctlCopyHTML.Image = ExtDesk_Icon.copy_clipboard16;
			ctlCopyHTML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

			layout.NewLine();

			layout.y = layout.y + 2;

			// The box is read-only, unwrapped and monospaced so the code can be read and selected
			// but not edited. URL detection is off so addresses in the code stay plain text.
			ctlButtonHtml = layout.CreateRichTextBox(640, 200, true);
			ctlButtonHtml.Text = Code_ButtonHtml();
			ctlButtonHtml.WordWrap = false;
			ctlButtonHtml.Font = ExtDesk_Font.CourierNew_9pt_Regular;
			ctlButtonHtml.DetectUrls = false;
			ctlButtonHtml.ReadOnly = true;

			page.CloseLayout();
		}

		public void CreatePage_Image()
		{
			ExtDesk_TabPage page = CreateTabPage("Image");

			ExtDesk_Layout layout = page.OpenLayout();

			ctlImage = layout.CreatePicturePanel(300, 240, sqlproduct.Image_Will_Retire_this_PRH);

			// SizeToBox runs only when the stored image is non-null and non-empty; otherwise the
			// panel is left as created.
			if (sqlproduct.Image_Will_Retire_this_PRH.Data_Actual != null)
			{
				if (sqlproduct.Image_Will_Retire_this_PRH.Data.Length != 0)
					ctlImage.Picturebox.SizeToBox();
			}

			page.CloseLayout();
		}

		/// <summary>
		/// Regenerates the HTML from the current URL boxes, puts it on the clipboard, and shows it
		/// in the text box.
		/// </summary>
		public void OnClickCopyHTML(object sender, EventArgs evArgs)
		{
			string message;
			string html = Code_ButtonHtml();

			Clipboard.SetDataObject(html);

			ctlButtonHtml.Text = html;

			message = "Button Html copied to clipboard.";

			System.Windows.Forms.MessageBox.Show(message,
				"Button html copied",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Also replaces the text box contents with the script, so the box shows the JavaScript
		/// until the HTML is copied or the record is saved.
		/// </summary>
		public void OnClickCopyJavaScript(object sender, EventArgs evArgs)
		{
			string message;
			string html = Code_ButtonJavaScript();

			Clipboard.SetDataObject(html);

			ctlButtonHtml.Text = html;

			message = "Button JavaScript copied to clipboard." +
				"\n\n" +
				"NOTE: If multiply buttons are placed on the same webpage ONLY one copy of the javascript is required. Skip Step 1) and go to Step 2) if your webpage already contains a copy of this code.";

			System.Windows.Forms.MessageBox.Show(message,
				"Button javascript copied",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button1);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// A RecordID of 0 marks an unsaved product and gives the create title.
			if (sqlproduct.RecordID == 0)
				Text = "Create New Product";
			else
				Text = sqlproduct.Description.Text + " (" + sqlproduct.RecordID.ToString() + ") Product Card";

			// New products default to the Merchandise type, the value paired with that entry
			// below. The type box is read-only, so the user cannot change it here.
			if (CreateNewFlag)
				sqlproduct.ProductTypeId.Data = 49187;

			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			layout.OpenSection();

			layout.OpenColumn();

			var left = layout.OpenGroup();

			ctlName = layout.CreateTextBox("Description", 200, sqlproduct.Description, true);

			ctlProductType = layout.CreateComboBox("Type", 200, 200, sqlproduct.ProductTypeId, true);
			ctlProductType.Add("Merchandise", 49187);
			ctlProductType.Add("Ticket", 49188);
			ctlProductType.ReadOnly = true;

			// The event name is shown read-only from the joined event table.
			ctlEvent = layout.CreateInfoBox("Event", 200, sqlproduct.sqlevent.EventName);

			ctlCode = layout.CreateTextBox("Code", 200, sqlproduct.Code, true);

			ctlPrice = layout.CreateDecimalBox("Unit Price", 60, sqlproduct.UnitPrice, false);
			ctlCost = layout.CreateDecimalBox("Unit Cost", 60, sqlproduct.UnitCost, true);
			layout.CreateDecimalBox("Handling Fee", 60, sqlproduct.UnitHandlingFee);

			layout.CreateIntegerBox("Quantity On Hand", 60, sqlproduct.QuantityOnHand);
			layout.CreateIntegerBox("Max Per Order", 60, sqlproduct.MaxOrderQuantity);

			layout.CloseGroup();

			layout.CloseColumn();

			layout.OpenColumn();

			var right = layout.OpenGroup();

			ctlConsiderCompleteWhenOrdered = layout.CreateCheckBox("Item is considered shipped when ordered -- no further fullfillment is required", 300, 40, sqlproduct.ConsiderCompleteWhenOrdered, true);
			layout.CreateCheckBox("Item has free shipping", 280, sqlproduct.ItemHasFreeShipping);
			layout.CreateCheckBox("Item is tax exempt", 280, sqlproduct.IsSalesTaxExempt);

			layout.NewLine();

			// The two URL boxes get no table column and are reset to the placeholder defaults each
			// time the controls are prepared.
			ctlUrlReturn = layout.CreateTextBox("Store Url", 200, 1000, true);
			ctlUrlReturn.Text = "https://www.mydomain.com/";

			ctlUrlThankyou = layout.CreateTextBox("Thank you Url", 200, 1000, true);
			ctlUrlThankyou.Text = "https://www.mydomain.com/thankyou.htm";

			layout.CloseGroup();

			// Matches the group widths, then copies the left group's height to the right group.
			layout.SyncWidths(left, right);
			right.Height = left.Height;

			layout.CloseColumn();

			layout.CloseSection();

			// The HTML tab is built after both URL boxes exist, and the image tab comes after it.
			CreatePage_HTML();
			CreatePage_Image();
		}

		/// <summary>
		/// Adds a Delete item that routes to the delete handler; the edit menu is enabled in the
		/// constructor.
		/// </summary>
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			//  Add the child buttons listed below of the toplevel menu button.

			menuedit.Add("Delete", OnClickDelete);
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		/// <summary>
		/// Appends a separator and a bold label showing the product description, or a fixed
		/// placeholder for a new record.
		/// </summary>
		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{
			toolstrip.AddSeparator();

			ExtDesk_ToolStripLabel ctlProductName;

			if (CreateNewFlag)
				ctlProductName = toolstrip.AddLabel("New Marketing Notion", null);
			else
				ctlProductName = toolstrip.AddLabel(sqlproduct.GetDescription(), null);

			ctlProductName.SetFontBold();
		}

		/// <summary>
		/// After a save, regenerates the button code so that a newly created product, which now has
		/// an id, shows its form instead of the save prompt.
		/// </summary>
		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			ctlButtonHtml.Text = Code_ButtonHtml();
		}
	}
}
