/*
 * Supplies images as bitmaps whose Fuchsia (magenta) pixels have been made transparent. Two
 * GetImage overloads decode images at run time: one reads an assembly's embedded resource and
 * passes its bytes to the other, so both paths share the null check and the transparency step.
 * Each public static field is built once during type initialization by passing a bitmap from the
 * ExtDesk_Icons resource class through MakeTransparent. The fields hold shared instances that
 * every reader sees, and nothing here copies or disposes them.
 */
using System.Drawing;
using System.IO;
using ExtDeskNet.Properties;

namespace ExtDeskNet
{
    /// <summary>
    /// Holds no instance state, since every member is static. The runtime initializes all static
    /// fields, in the order written, no later than the first read of any of them, so reading a
    /// single icon field loads and processes the whole set at once. If any initializer throws, for
    /// example because a resource property returns null, the class fails to initialize. Every later
    /// access to its fields then throws TypeInitializationException for the rest of the process.
    /// </summary>
    public class ExtDesk_Icon
    {

        /// <summary>
        /// Decodes raw image bytes into a bitmap and clears its magenta background. A null array is
        /// rejected before any stream is built. Bytes that do not form an image GDI+ can read make
        /// the Bitmap constructor throw, and that exception reaches the caller.
        /// </summary>
        /// <summary>
        /// Reads an image embedded in an assembly under its manifest resource name.
        /// </summary>
        public static Bitmap GetImage(System.Reflection.Assembly assembly, string strResource)
        {
            // GetManifestResourceStream returns null when no resource has exactly this name, and
            // the name match is case-sensitive. With a null stream, the CopyTo call below throws
            // NullReferenceException, so an unknown name ends in that exception before any
            // decoding starts.
            using (Stream stream = assembly.GetManifestResourceStream(strResource))
            using (MemoryStream memorystream = new MemoryStream())
            {
                // The whole resource is copied into memory, so decoding works from a byte array
                // that stays valid after both streams are disposed at the end of the using blocks.
                // A bitmap built directly on the resource stream would depend on a stream that is
                // closed on return.
                stream.CopyTo(memorystream);
                // Delegating to the byte-array overload gives this path the same null check and
                // Fuchsia handling. The streams are disposed only after the bitmap is fully built,
                // and the bitmap reads from its own copy of the bytes, so that disposal does not
                // affect it.
                return GetImage(memorystream.ToArray());
            }
        }

        /// <summary>
        /// Decoding errors reach the caller, but errors from the transparency step do not.
        /// MakeTransparent below does the opposite and lets its errors through.
        /// </summary>
        public static Bitmap GetImage(byte[] bytes)
        {
            // Only null is caught here. An empty array passes this check and reaches the Bitmap
            // constructor, which throws because zero bytes hold no image.
            if (bytes == null)
            {
                // Checking first means the caller gets the project's own exception type, built
                // with a null argument, instead of the ArgumentNullException that new
                // MemoryStream(null) would raise.
                throw new ExtCore.ExtCore_Exception(null);
            }
            // The MemoryStream is not wrapped in using and stays referenced by the bitmap. GDI+
            // needs a Bitmap created from a stream to keep that stream open for the bitmap's
            // lifetime, so disposing it here could make later drawing or saving of the image fail.
            Bitmap bitmap = new Bitmap(new MemoryStream(bytes));
            // Any exception from the transparency step is swallowed. The caller then still gets
            // the decoded bitmap, with its Fuchsia pixels left opaque, instead of an error.
            try
            {
                bitmap.MakeTransparent(Color.Fuchsia);
            }
            catch
            {
            }
            // Each call decodes a new instance that belongs to the caller, who disposes it when
            // done. This differs from the static fields below, which are shared by all readers.
            return bitmap;
        }

        /// <summary>
        /// Changes the given bitmap in place and returns the same reference, not a copy, so the
        /// argument and the result are one object. A null argument fails with
        /// NullReferenceException on the first line. Unlike GetImage, nothing is caught here, so
        /// any failure reaches the caller; when the caller is a field initializer below, that
        /// failure stops type initialization of the whole class.
        /// </summary>
        public static Bitmap MakeTransparent(Bitmap bitmap)
        {
            // Only pixels whose color matches Fuchsia exactly (red 255, green 0, blue 255) become
            // fully transparent. A pixel at 255,0,255 is cleared, while one at 254,0,255 stays
            // visible.
            bitmap.MakeTransparent(Color.Fuchsia);
            // Returning the argument lets each field below be created and processed in a single
            // initializer expression.
            return bitmap;
        }

        //
        // Sorting Images: up and down
        //
        public static Bitmap uparrow_15x15 = MakeTransparent(ExtDesk_Icons.uparrow_15x15);
        /// <summary>
        /// Each field below follows the same pattern: the ExtDesk_Icons property is read once, its
        /// Fuchsia pixels are cleared, and the result is cached here. Later reads return the cached
        /// object without going back to the resources.
        /// </summary>
        public static Bitmap downarrow_15x15 = MakeTransparent(ExtDesk_Icons.downarrow_15x15);

        /// <summary>
        /// These fields are public and not readonly, and every reader gets the same Bitmap
        /// instance. Disposing it, drawing on it or assigning a new bitmap through one caller
        /// therefore changes what all other users see.
        /// </summary>
        public static Bitmap menu3bar_15x15 = MakeTransparent(ExtDesk_Icons.menu3bar_15x15);

        //
        // Users
        //
        public static Bitmap user_merge_16 = MakeTransparent(ExtDesk_Icons.user_merge_16);
        /// <summary>
        /// Initializers run top to bottom in the order written. None of them reads another field of
        /// this class, so reordering them only changes the order in which resources are loaded.
        /// </summary>
        public static Bitmap user_split_16 = MakeTransparent(ExtDesk_Icons.user_split_16);

        //
        // Social
        //
        public static Bitmap facebook_16 = MakeTransparent(ExtDesk_Icons.facebook_16);
        public static Bitmap linkedin_16 = MakeTransparent(ExtDesk_Icons.linkedin_16);
        public static Bitmap twitter_16 = MakeTransparent(ExtDesk_Icons.twitter_16);
        public static Bitmap google_plus_16 = MakeTransparent(ExtDesk_Icons.google_plus_16);

        //
        // ExtDesk_Icons
        //
        public static Bitmap account_actions16 = MakeTransparent(ExtDesk_Icons.account_actions16);

        /// <summary>
        /// In most lines the field name matches the resource property it reads. A property renamed
        /// or removed in ExtDesk_Icons must be changed here too, or this file no longer compiles.
        /// </summary>
        public static Bitmap address_book24 = MakeTransparent(ExtDesk_Icons.address_book24);
        public static Bitmap alarm_16 = MakeTransparent(ExtDesk_Icons.alarm_16);
        public static Bitmap align_centre16 = MakeTransparent(ExtDesk_Icons.align_centre16);
        public static Bitmap align_left16 = MakeTransparent(ExtDesk_Icons.align_left16);
        public static Bitmap align_right16 = MakeTransparent(ExtDesk_Icons.align_right16);
        public static Bitmap arrowdown_green16 = MakeTransparent(ExtDesk_Icons.arrowdown_green16);
        public static Bitmap arrowleft_green16 = MakeTransparent(ExtDesk_Icons.arrowleft_green16);
        public static Bitmap arrowleft_green24 = MakeTransparent(ExtDesk_Icons.arrowleft_green24);
        public static Bitmap arrowright_green16 = MakeTransparent(ExtDesk_Icons.arrowright_green16);
        public static Bitmap arrowup_green16 = MakeTransparent(ExtDesk_Icons.arrowup_green16);
        public static Bitmap attach_16 = MakeTransparent(ExtDesk_Icons.attach_16);
        public static Bitmap new_project_16 = MakeTransparent(ExtDesk_Icons.new_project_16);
        public static Bitmap balance16 = MakeTransparent(ExtDesk_Icons.balance16);
        public static Bitmap bank_incoming16 = MakeTransparent(ExtDesk_Icons.bank_incoming16);
        public static Bitmap bank_incoming24 = MakeTransparent(ExtDesk_Icons.bank_incoming24);
        public static Bitmap bank_outgoing16 = MakeTransparent(ExtDesk_Icons.bank_outgoing16);
        public static Bitmap bank_outgoing24 = MakeTransparent(ExtDesk_Icons.bank_outgoing24);
        public static Bitmap bank16 = MakeTransparent(ExtDesk_Icons.bank16);
        public static Bitmap block_user16 = MakeTransparent(ExtDesk_Icons.block_user16);
        public static Bitmap bank24 = MakeTransparent(ExtDesk_Icons.bank24);
        public static Bitmap bar_ver_b16 = MakeTransparent(ExtDesk_Icons.bar_ver_b16);

        /// <summary>
        /// This field takes its image from the calendar31_16 resource, the same resource that the
        /// calendar31_16 field below reads. A field's name here does not always tell which resource
        /// it holds.
        /// </summary>
        public static Bitmap bell16x16 = MakeTransparent(ExtDesk_Icons.calendar31_16);

        public static Bitmap binoc16 = MakeTransparent(ExtDesk_Icons.binoc16);
        public static Bitmap bold_blue16 = MakeTransparent(ExtDesk_Icons.bold_blue16);
        public static Bitmap bold_red16 = MakeTransparent(ExtDesk_Icons.bold_red16);
        public static Bitmap bullets16 = MakeTransparent(ExtDesk_Icons.bullets16);
        public static Bitmap calendar1_16 = MakeTransparent(ExtDesk_Icons.calendar1_16);
        public static Bitmap calendar16 = MakeTransparent(ExtDesk_Icons.calendar16);
        public static Bitmap calendar24 = MakeTransparent(ExtDesk_Icons.calendar24);
        public static Bitmap calendar31_16 = MakeTransparent(ExtDesk_Icons.calendar31_16);
        public static Bitmap calendar5_16 = MakeTransparent(ExtDesk_Icons.calendar5_16);
        public static Bitmap calendar7_16 = MakeTransparent(ExtDesk_Icons.calendar7_16);
        public static Bitmap cancel_square16 = MakeTransparent(ExtDesk_Icons.cancel_square16);
        public static Bitmap cancel16 = MakeTransparent(ExtDesk_Icons.cancel16);
        public static Bitmap cash_16 = MakeTransparent(ExtDesk_Icons.cash_16);
        public static Bitmap cash_24 = MakeTransparent(ExtDesk_Icons.cash_24);

        /// <summary>
        /// Every image passes through the same Fuchsia clearing, so no icon here can show that
        /// exact color as a visible pixel. An image that needs that color would have to be
        /// recolored or loaded without MakeTransparent.
        /// </summary>
        public static Bitmap checkbox_b16 = MakeTransparent(ExtDesk_Icons.checkbox_b16);
        public static Bitmap cheque16 = MakeTransparent(ExtDesk_Icons.cheque16);
        public static Bitmap cheque24 = MakeTransparent(ExtDesk_Icons.cheque24);
        public static Bitmap cleanup16 = MakeTransparent(ExtDesk_Icons.cleanup16);
        public static Bitmap close_window_16 = MakeTransparent(ExtDesk_Icons.close_window_16);
        public static Bitmap colour_16 = MakeTransparent(ExtDesk_Icons.colour_16);
        public static Bitmap colour_wheel_16 = MakeTransparent(ExtDesk_Icons.colour_wheel_16);
        public static Bitmap connect16 = MakeTransparent(ExtDesk_Icons.connect16);
        public static Bitmap connect24 = MakeTransparent(ExtDesk_Icons.connect24);
        public static Bitmap contact_add16a = MakeTransparent(ExtDesk_Icons.contact_add16a);
        public static Bitmap contact_delete16a = MakeTransparent(ExtDesk_Icons.contact_delete16a);
        public static Bitmap contact_delete24a = MakeTransparent(ExtDesk_Icons.contact_delete24a);
        public static Bitmap web_synchronise16 = MakeTransparent(ExtDesk_Icons.web_synchronise16);
        public static Bitmap contact16a = MakeTransparent(ExtDesk_Icons.contact16a);
        public static Bitmap contact24a = MakeTransparent(ExtDesk_Icons.contact24a);
        public static Bitmap copy_clipboard16 = MakeTransparent(ExtDesk_Icons.copy_clipboard16);
        public static Bitmap core2properties24 = MakeTransparent(ExtDesk_Icons.core2properties24);
        public static Bitmap credit_card_16 = MakeTransparent(ExtDesk_Icons.credit_card_16);

        public static Bitmap cross_16 = MakeTransparent(ExtDesk_Icons.cross_16);
        public static Bitmap currency_dollar16 = MakeTransparent(ExtDesk_Icons.currency_dollar16);
        public static Bitmap currency_euro16 = MakeTransparent(ExtDesk_Icons.currency_euro16);
        public static Bitmap currency_pound16 = MakeTransparent(ExtDesk_Icons.currency_pound16);
        public static Bitmap customers16 = MakeTransparent(ExtDesk_Icons.customers16);
        public static Bitmap cut_clipboard16 = MakeTransparent(ExtDesk_Icons.cut_clipboard16);
        public static Bitmap databases16 = MakeTransparent(ExtDesk_Icons.databases16);
        public static Bitmap databases24 = MakeTransparent(ExtDesk_Icons.databases24);
        public static Bitmap db_register16 = MakeTransparent(ExtDesk_Icons.db_register16);
        public static Bitmap sql_script_save16 = MakeTransparent(ExtDesk_Icons.sql_script_save16);
        public static Bitmap db_sql_execute16 = MakeTransparent(ExtDesk_Icons.db_sql_execute16);
        public static Bitmap db_sql_procedure16 = MakeTransparent(ExtDesk_Icons.db_sql_procedure16);
        public static Bitmap db_stop16 = MakeTransparent(ExtDesk_Icons.db_stop16);
        public static Bitmap db_drop16 = MakeTransparent(ExtDesk_Icons.db_drop16);
        public static Bitmap db_unregister16 = MakeTransparent(ExtDesk_Icons.db_unregister16);
        public static Bitmap db16 = MakeTransparent(ExtDesk_Icons.db16);
        public static Bitmap decrease_indent16 = MakeTransparent(ExtDesk_Icons.decrease_indent16);
        public static Bitmap delete_x16 = MakeTransparent(ExtDesk_Icons.delete_x16);
        public static Bitmap deletelist16 = MakeTransparent(ExtDesk_Icons.deletelist16);
        public static Bitmap details16 = MakeTransparent(ExtDesk_Icons.details16);
        public static Bitmap details24 = MakeTransparent(ExtDesk_Icons.details24);
        public static Bitmap disconnect16 = MakeTransparent(ExtDesk_Icons.disconnect16);
        public static Bitmap download_binary16 = MakeTransparent(ExtDesk_Icons.download_binary16);
        public static Bitmap edit_square16 = MakeTransparent(ExtDesk_Icons.edit_square16);
        public static Bitmap edit16 = MakeTransparent(ExtDesk_Icons.edit16);
        public static Bitmap envelopes16 = MakeTransparent(ExtDesk_Icons.envelopes16);
        public static Bitmap equal_sign_green16 = MakeTransparent(ExtDesk_Icons.equal_sign_green16);
        public static Bitmap events16 = MakeTransparent(ExtDesk_Icons.events16);
        public static Bitmap imp_exp_excel16 = MakeTransparent(ExtDesk_Icons.imp_exp_excel16);
        public static Bitmap exception16 = MakeTransparent(ExtDesk_Icons.exception16);
        public static Bitmap exit16 = MakeTransparent(ExtDesk_Icons.exit16);
        public static Bitmap export16 = MakeTransparent(ExtDesk_Icons.export16);
        public static Bitmap export24 = MakeTransparent(ExtDesk_Icons.export24);
        public static Bitmap fast_forward_blue16 = MakeTransparent(ExtDesk_Icons.fast_forward_blue16);
        public static Bitmap favorites16 = MakeTransparent(ExtDesk_Icons.favorites16);
        public static Bitmap favorites24 = MakeTransparent(ExtDesk_Icons.favorites24);
        public static Bitmap field_drop16 = MakeTransparent(ExtDesk_Icons.field_drop16);

        public static Bitmap field_insertb16 = MakeTransparent(ExtDesk_Icons.field_insertb16);

        public static Bitmap file_server16 = MakeTransparent(ExtDesk_Icons.file_server16);

        public static Bitmap filter16 = MakeTransparent(ExtDesk_Icons.filter16);
        public static Bitmap filter16b = MakeTransparent(ExtDesk_Icons.filter16b);
        public static Bitmap filter24 = MakeTransparent(ExtDesk_Icons.filter24);
        public static Bitmap first_track_blue16 = MakeTransparent(ExtDesk_Icons.first_track_blue16);
        public static Bitmap flag_green_16 = MakeTransparent(ExtDesk_Icons.flag_green_16);
        public static Bitmap flag_green_24 = MakeTransparent(ExtDesk_Icons.flag_green_24);
        public static Bitmap flag_red_16 = MakeTransparent(ExtDesk_Icons.flag_red_16);
        public static Bitmap flow_chart_16 = MakeTransparent(ExtDesk_Icons.flow_chart_16);
        public static Bitmap flow_chart_24 = MakeTransparent(ExtDesk_Icons.flow_chart_24);
        public static Bitmap folder_closed16 = MakeTransparent(ExtDesk_Icons.folder_closed16);
        public static Bitmap folder_open16 = MakeTransparent(ExtDesk_Icons.folder_open16);
        public static Bitmap folder_options16 = MakeTransparent(ExtDesk_Icons.folder_options16);
        public static Bitmap font_colour16 = MakeTransparent(ExtDesk_Icons.font_colour16);
        public static Bitmap ftp_upload16 = MakeTransparent(ExtDesk_Icons.ftp_upload16);
        public static Bitmap generator16 = MakeTransparent(ExtDesk_Icons.generator16);
        public static Bitmap generator24 = MakeTransparent(ExtDesk_Icons.generator24);
        public static Bitmap re_index_table16 = MakeTransparent(ExtDesk_Icons.re_index_table16);
        public static Bitmap go_16 = MakeTransparent(ExtDesk_Icons.go_16);
        public static Bitmap green_font_ascii_char124_16 = MakeTransparent(ExtDesk_Icons.green_font_ascii_char124_16);
        public static Bitmap green_font_ascii_char124_24 = MakeTransparent(ExtDesk_Icons.green_font_ascii_char124_24);
        public static Bitmap green_font_ascii_char38_16 = MakeTransparent(ExtDesk_Icons.green_font_ascii_char38_16);
        public static Bitmap green_font_ascii_char38_24 = MakeTransparent(ExtDesk_Icons.green_font_ascii_char38_24);
        public static Bitmap grid_16 = MakeTransparent(ExtDesk_Icons.grid_16);
        public static Bitmap grid_24 = MakeTransparent(ExtDesk_Icons.grid_24);
        public static Bitmap group_b_16 = MakeTransparent(ExtDesk_Icons.group_b_16);
        public static Bitmap group_user16 = MakeTransparent(ExtDesk_Icons.group_user16);
        public static Bitmap group_user24 = MakeTransparent(ExtDesk_Icons.group_user24);
        public static Bitmap help16 = MakeTransparent(ExtDesk_Icons.help16);
        public static Bitmap hide16 = MakeTransparent(ExtDesk_Icons.hide16);
        public static Bitmap history16 = MakeTransparent(ExtDesk_Icons.history16);
        public static Bitmap history24 = MakeTransparent(ExtDesk_Icons.history24);
        public static Bitmap home_green16 = MakeTransparent(ExtDesk_Icons.home_green16);
        public static Bitmap home_green24 = MakeTransparent(ExtDesk_Icons.home_green24);
        public static Bitmap home_merge_green16 = MakeTransparent(ExtDesk_Icons.home_merge_green16);
        public static Bitmap home_purple16 = MakeTransparent(ExtDesk_Icons.home_purple16);
        public static Bitmap home_purple24 = MakeTransparent(ExtDesk_Icons.home_purple24);
        public static Bitmap home_yellow16 = MakeTransparent(ExtDesk_Icons.home_yellow16);
        public static Bitmap home_yellow24 = MakeTransparent(ExtDesk_Icons.home_yellow24);
        public static Bitmap horizontal_line16 = MakeTransparent(ExtDesk_Icons.horizontal_line16);
        public static Bitmap html16 = MakeTransparent(ExtDesk_Icons.html16);
        public static Bitmap image16 = MakeTransparent(ExtDesk_Icons.image16);
        public static Bitmap import16 = MakeTransparent(ExtDesk_Icons.import16);
        public static Bitmap import24 = MakeTransparent(ExtDesk_Icons.import24);
        public static Bitmap increase_indent16 = MakeTransparent(ExtDesk_Icons.increase_indent16);
        public static Bitmap insert_doc16 = MakeTransparent(ExtDesk_Icons.insert_doc16);
        public static Bitmap insert_doc24 = MakeTransparent(ExtDesk_Icons.insert_doc24);
        public static Bitmap insert_hyperlink16 = MakeTransparent(ExtDesk_Icons.insert_hyperlink16);
        public static Bitmap insert_table16 = MakeTransparent(ExtDesk_Icons.insert_table16);
        public static Bitmap invoice16 = MakeTransparent(ExtDesk_Icons.invoice16);
        public static Bitmap invoice24 = MakeTransparent(ExtDesk_Icons.invoice24);
        public static Bitmap italic_blue16 = MakeTransparent(ExtDesk_Icons.italic_blue16);
        public static Bitmap journal16 = MakeTransparent(ExtDesk_Icons.journal16);
        public static Bitmap journal24 = MakeTransparent(ExtDesk_Icons.journal24);
        public static Bitmap key_16 = MakeTransparent(ExtDesk_Icons.key_16);
        public static Bitmap key_24 = MakeTransparent(ExtDesk_Icons.key_24);
        public static Bitmap large_icons16 = MakeTransparent(ExtDesk_Icons.large_icons16);
        public static Bitmap last_track_blue16 = MakeTransparent(ExtDesk_Icons.last_track_blue16);
        public static Bitmap lightning_bolt_16 = MakeTransparent(ExtDesk_Icons.lightning_bolt_16);
        public static Bitmap lock16 = MakeTransparent(ExtDesk_Icons.lock16);
        public static Bitmap lock24 = MakeTransparent(ExtDesk_Icons.lock24);
        public static Bitmap login16 = MakeTransparent(ExtDesk_Icons.login16);
        public static Bitmap logout16 = MakeTransparent(ExtDesk_Icons.logout16);
        public static Bitmap mail_box_16 = MakeTransparent(ExtDesk_Icons.mail_box_16);
        public static Bitmap mail_find24 = MakeTransparent(ExtDesk_Icons.mail_find24);
        public static Bitmap mail_folder16 = MakeTransparent(ExtDesk_Icons.mail_folder16);
        public static Bitmap mail_folder24 = MakeTransparent(ExtDesk_Icons.mail_folder24);
        public static Bitmap mail_item16 = MakeTransparent(ExtDesk_Icons.mail_item16);
        public static Bitmap mail_item24 = MakeTransparent(ExtDesk_Icons.mail_item24);
        public static Bitmap mail_new16 = MakeTransparent(ExtDesk_Icons.mail_new16);
        public static Bitmap mail_rules16 = MakeTransparent(ExtDesk_Icons.mail_rules16);
        public static Bitmap mail_send_receive16a = MakeTransparent(ExtDesk_Icons.mail_send_receive16a);
        public static Bitmap mail_send_receive16b = MakeTransparent(ExtDesk_Icons.mail_send_receive16b);
        public static Bitmap mail_server24 = MakeTransparent(ExtDesk_Icons.mail_server24);
        public static Bitmap mdi_cascade16 = MakeTransparent(ExtDesk_Icons.mdi_cascade16);
        public static Bitmap mdi_tilehztl16 = MakeTransparent(ExtDesk_Icons.mdi_tilehztl16);
        public static Bitmap mdi_tilevert16 = MakeTransparent(ExtDesk_Icons.mdi_tilevert16);
        public static Bitmap microphone16 = MakeTransparent(ExtDesk_Icons.microphone16);
        public static Bitmap mobile_phone16 = MakeTransparent(ExtDesk_Icons.mobile_phone16);
        public static Bitmap multi_controls_b_16 = MakeTransparent(ExtDesk_Icons.multi_controls_b_16);
        public static Bitmap mute16 = MakeTransparent(ExtDesk_Icons.mute16);
        public static Bitmap new_document16 = MakeTransparent(ExtDesk_Icons.new_document16);
        public static Bitmap news_item16 = MakeTransparent(ExtDesk_Icons.news_item16);
        public static Bitmap news_item24 = MakeTransparent(ExtDesk_Icons.news_item24);
        public static Bitmap next_square16 = MakeTransparent(ExtDesk_Icons.next_square16);
        public static Bitmap notepad16 = MakeTransparent(ExtDesk_Icons.notepad16);
        public static Bitmap notepad24 = MakeTransparent(ExtDesk_Icons.notepad24);
        public static Bitmap numbering16 = MakeTransparent(ExtDesk_Icons.numbering16);
        public static Bitmap orange_font_ascii_char124_16 = MakeTransparent(ExtDesk_Icons.orange_font_ascii_char124_16);
        public static Bitmap orange_font_ascii_char124_24 = MakeTransparent(ExtDesk_Icons.orange_font_ascii_char124_24);
        public static Bitmap orange_font_ascii_char38_16 = MakeTransparent(ExtDesk_Icons.orange_font_ascii_char38_16);
        public static Bitmap orange_font_ascii_char38_24 = MakeTransparent(ExtDesk_Icons.orange_font_ascii_char38_24);
        public static Bitmap paste_clipboard16 = MakeTransparent(ExtDesk_Icons.paste_clipboard16);
        public static Bitmap percent_16 = MakeTransparent(ExtDesk_Icons.percent_16);
        public static Bitmap piggybank16 = MakeTransparent(ExtDesk_Icons.piggybank16);
        public static Bitmap planner16 = MakeTransparent(ExtDesk_Icons.planner16);
        public static Bitmap plus16 = MakeTransparent(ExtDesk_Icons.plus16);
        public static Bitmap point_of_sale16 = MakeTransparent(ExtDesk_Icons.point_of_sale16);
        public static Bitmap point_of_sale24 = MakeTransparent(ExtDesk_Icons.point_of_sale24);
        public static Bitmap popup_menu_16 = MakeTransparent(ExtDesk_Icons.popup_menu_16);
        public static Bitmap popup_menu_24 = MakeTransparent(ExtDesk_Icons.popup_menu_24);
        public static Bitmap post_square16 = MakeTransparent(ExtDesk_Icons.post_square16);
        public static Bitmap post16 = MakeTransparent(ExtDesk_Icons.post16);
        public static Bitmap preferences16 = MakeTransparent(ExtDesk_Icons.preferences16);
        public static Bitmap previous_square16 = MakeTransparent(ExtDesk_Icons.previous_square16);
        public static Bitmap pricelist16 = MakeTransparent(ExtDesk_Icons.pricelist16);
        public static Bitmap print_preview16 = MakeTransparent(ExtDesk_Icons.print_preview16);
        public static Bitmap print_setup16 = MakeTransparent(ExtDesk_Icons.print_setup16);
        public static Bitmap print_setup24 = MakeTransparent(ExtDesk_Icons.print_setup24);
        public static Bitmap print16 = MakeTransparent(ExtDesk_Icons.print16);
        public static Bitmap print24 = MakeTransparent(ExtDesk_Icons.print24);
        public static Bitmap progress_bar_16 = MakeTransparent(ExtDesk_Icons.progress_bar_16);
        public static Bitmap progress_bar_24 = MakeTransparent(ExtDesk_Icons.progress_bar_24);
        public static Bitmap properties_doc16 = MakeTransparent(ExtDesk_Icons.properties_doc16);
        public static Bitmap properties16 = MakeTransparent(ExtDesk_Icons.properties16);
        public static Bitmap properties24 = MakeTransparent(ExtDesk_Icons.properties24);
        public static Bitmap question_mark_16 = MakeTransparent(ExtDesk_Icons.question_mark_16);
        public static Bitmap red_font_ascii_char124_16 = MakeTransparent(ExtDesk_Icons.red_font_ascii_char124_16);
        public static Bitmap red_font_ascii_char124_24 = MakeTransparent(ExtDesk_Icons.red_font_ascii_char124_24);
        public static Bitmap red_font_ascii_char38_16 = MakeTransparent(ExtDesk_Icons.red_font_ascii_char38_16);
        public static Bitmap red_font_ascii_char38_24 = MakeTransparent(ExtDesk_Icons.red_font_ascii_char38_24);
        public static Bitmap redo_square16 = MakeTransparent(ExtDesk_Icons.redo_square16);
        public static Bitmap refresh_doc16 = MakeTransparent(ExtDesk_Icons.refresh_doc16);
        public static Bitmap refresh_square16 = MakeTransparent(ExtDesk_Icons.refresh_square16);
        public static Bitmap refresh16 = MakeTransparent(ExtDesk_Icons.refresh16);
        public static Bitmap reminders16 = MakeTransparent(ExtDesk_Icons.reminders16);
        public static Bitmap reset16 = MakeTransparent(ExtDesk_Icons.reset16);
        public static Bitmap rewind_blue16 = MakeTransparent(ExtDesk_Icons.rewind_blue16);
        public static Bitmap rollback_square16 = MakeTransparent(ExtDesk_Icons.rollback_square16);
        public static Bitmap rtf16 = MakeTransparent(ExtDesk_Icons.rtf16);
        public static Bitmap save_as_16 = MakeTransparent(ExtDesk_Icons.save_as_16);
        public static Bitmap save_as_24 = MakeTransparent(ExtDesk_Icons.save_as_24);
        public static Bitmap save16 = MakeTransparent(ExtDesk_Icons.save16);
        public static Bitmap save24 = MakeTransparent(ExtDesk_Icons.save24);
        public static Bitmap search16 = MakeTransparent(ExtDesk_Icons.search16);
        public static Bitmap secure_web16 = MakeTransparent(ExtDesk_Icons.secure_web16);
        public static Bitmap select_all_16 = MakeTransparent(ExtDesk_Icons.select_all_16);
        public static Bitmap select16 = MakeTransparent(ExtDesk_Icons.select16);
        public static Bitmap sent_mail16 = MakeTransparent(ExtDesk_Icons.sent_mail16);
        public static Bitmap show16 = MakeTransparent(ExtDesk_Icons.show16);
        public static Bitmap small_icons16 = MakeTransparent(ExtDesk_Icons.small_icons16);
        public static Bitmap smiley_face2_24 = MakeTransparent(ExtDesk_Icons.smiley_face2_24);
        public static Bitmap sort_ascending16 = MakeTransparent(ExtDesk_Icons.sort_ascending16);
        public static Bitmap sort_descending16 = MakeTransparent(ExtDesk_Icons.sort_descending16);
        public static Bitmap spell_check16 = MakeTransparent(ExtDesk_Icons.spell_check16);
        public static Bitmap spell_check24 = MakeTransparent(ExtDesk_Icons.spell_check24);
        public static Bitmap replace16 = MakeTransparent(ExtDesk_Icons.replace16);
        public static Bitmap splitter_hor_b_16 = MakeTransparent(ExtDesk_Icons.splitter_hor_b_16);
        public static Bitmap splitter_ver_b_16 = MakeTransparent(ExtDesk_Icons.splitter_ver_b_16);
        public static Bitmap statistics16 = MakeTransparent(ExtDesk_Icons.statistics16);
        public static Bitmap status_bar_b_24 = MakeTransparent(ExtDesk_Icons.status_bar_b_24);
        public static Bitmap stock_handling24 = MakeTransparent(ExtDesk_Icons.stock_handling24);
        public static Bitmap stock_incoming16 = MakeTransparent(ExtDesk_Icons.stock_incoming16);
        public static Bitmap stock_outgoing16 = MakeTransparent(ExtDesk_Icons.stock_outgoing16);
        public static Bitmap stock_outgoing24 = MakeTransparent(ExtDesk_Icons.stock_outgoing24);
        public static Bitmap stop16 = MakeTransparent(ExtDesk_Icons.stop16);
        public static Bitmap straight_face_16 = MakeTransparent(ExtDesk_Icons.straight_face_16);
        public static Bitmap strikethrough_blue16 = MakeTransparent(ExtDesk_Icons.strikethrough_blue16);
        public static Bitmap styles_formatting16 = MakeTransparent(ExtDesk_Icons.styles_formatting16);
        public static Bitmap symbol_ascii_char229_16 = MakeTransparent(ExtDesk_Icons.symbol_ascii_char229_16);
        public static Bitmap sync_databases16 = MakeTransparent(ExtDesk_Icons.sync_databases16);
        public static Bitmap table_b16 = MakeTransparent(ExtDesk_Icons.table_b16);
        public static Bitmap table_b24 = MakeTransparent(ExtDesk_Icons.table_b24);
        public static Bitmap table16 = MakeTransparent(ExtDesk_Icons.table16);
        public static Bitmap table24 = MakeTransparent(ExtDesk_Icons.table24);
        public static Bitmap tabs_b_16 = MakeTransparent(ExtDesk_Icons.tabs_b_16);
        public static Bitmap telephone_16 = MakeTransparent(ExtDesk_Icons.telephone_16);
        public static Bitmap telephone_24 = MakeTransparent(ExtDesk_Icons.telephone_24);
        public static Bitmap template16 = MakeTransparent(ExtDesk_Icons.template16);
        public static Bitmap thesaurus_green16 = MakeTransparent(ExtDesk_Icons.thesaurus_green16);
        public static Bitmap tick_all_16 = MakeTransparent(ExtDesk_Icons.tick_all_16);
        public static Bitmap tick_all_24 = MakeTransparent(ExtDesk_Icons.tick_all_24);
        public static Bitmap tick_16 = MakeTransparent(ExtDesk_Icons.tick_16);
        public static Bitmap tick_24 = MakeTransparent(ExtDesk_Icons.tick_24);
        public static Bitmap timer16 = MakeTransparent(ExtDesk_Icons.timer16);
        public static Bitmap timer24 = MakeTransparent(ExtDesk_Icons.timer24);
        public static Bitmap toolbar_16 = MakeTransparent(ExtDesk_Icons.toolbar_16);
        public static Bitmap transactions16 = MakeTransparent(ExtDesk_Icons.transactions16);
        public static Bitmap transfer_data16 = MakeTransparent(ExtDesk_Icons.transfer_data16);
        public static Bitmap transparent16 = MakeTransparent(ExtDesk_Icons.transparent16);
        public static Bitmap tree16 = MakeTransparent(ExtDesk_Icons.tree16);
        public static Bitmap underline_blue16 = MakeTransparent(ExtDesk_Icons.underline_blue16);
        public static Bitmap undo_square16 = MakeTransparent(ExtDesk_Icons.undo_square16);
        public static Bitmap unlock16 = MakeTransparent(ExtDesk_Icons.unlock16);
        public static Bitmap up_folder16 = MakeTransparent(ExtDesk_Icons.up_folder16);
        public static Bitmap updatelist16 = MakeTransparent(ExtDesk_Icons.updatelist16);
        public static Bitmap user_add16 = MakeTransparent(ExtDesk_Icons.user_add16);
        public static Bitmap user_add24 = MakeTransparent(ExtDesk_Icons.user_add24);
        public static Bitmap user_assign_16 = MakeTransparent(ExtDesk_Icons.user_assign_16);
        public static Bitmap word_wrap_grid16 = MakeTransparent(ExtDesk_Icons.word_wrap_grid16);
        public static Bitmap user_properties24 = MakeTransparent(ExtDesk_Icons.user_properties24);
        public static Bitmap pda16 = MakeTransparent(ExtDesk_Icons.pda16);
        public static Bitmap user16a = MakeTransparent(ExtDesk_Icons.user16a);
        public static Bitmap user16b = MakeTransparent(ExtDesk_Icons.user16b);
        public static Bitmap user24a = MakeTransparent(ExtDesk_Icons.user24a);
        public static Bitmap user24b = MakeTransparent(ExtDesk_Icons.user24b);
        public static Bitmap users16 = MakeTransparent(ExtDesk_Icons.users16);
        public static Bitmap users24 = MakeTransparent(ExtDesk_Icons.users24);
        public static Bitmap unhappy_face_16 = MakeTransparent(ExtDesk_Icons.unhappy_face_16);
        public static Bitmap verify_document_16 = MakeTransparent(ExtDesk_Icons.verify_document_16);
        public static Bitmap verify_document_24 = MakeTransparent(ExtDesk_Icons.verify_document_24);
        public static Bitmap views16 = MakeTransparent(ExtDesk_Icons.views16);
        public static Bitmap views24 = MakeTransparent(ExtDesk_Icons.views24);
        public static Bitmap web_download16 = MakeTransparent(ExtDesk_Icons.web_download16);
        public static Bitmap web_search16 = MakeTransparent(ExtDesk_Icons.web_search16);
        public static Bitmap web_server16 = MakeTransparent(ExtDesk_Icons.web_server16);
        public static Bitmap web_upload16 = MakeTransparent(ExtDesk_Icons.web_upload16);
        public static Bitmap window_16 = MakeTransparent(ExtDesk_Icons.window_16);
        public static Bitmap wizard16 = MakeTransparent(ExtDesk_Icons.wizard16);
        public static Bitmap word_count16 = MakeTransparent(ExtDesk_Icons.word_count16);
        public static Bitmap yellow_font_ascii_char124_16 = MakeTransparent(ExtDesk_Icons.yellow_font_ascii_char124_16);
        public static Bitmap yellow_font_ascii_char124_24 = MakeTransparent(ExtDesk_Icons.yellow_font_ascii_char124_24);
        public static Bitmap yellow_font_ascii_char38_16 = MakeTransparent(ExtDesk_Icons.yellow_font_ascii_char38_16);
        public static Bitmap yellow_font_ascii_char38_24 = MakeTransparent(ExtDesk_Icons.yellow_font_ascii_char38_24);
        public static Bitmap zoomin16 = MakeTransparent(ExtDesk_Icons.zoomin16);
        public static Bitmap zoomout16 = MakeTransparent(ExtDesk_Icons.zoomout16);

        //Report Icons
        public static Bitmap pdf16 = MakeTransparent(ExtDesk_Icons.pdf16);
        /// <summary>
        /// Larger images go through the same clearing. Each is decoded and kept in memory from type
        /// initialization onward, whether or not it is ever shown, so adding big images here raises
        /// the time and memory taken by the first access to this class.
        /// </summary>
        public static Bitmap pdf32 = MakeTransparent(ExtDesk_Icons.pdf32);
        public static Bitmap pdf48 = MakeTransparent(ExtDesk_Icons.pdf48);
        public static Bitmap pdf64 = MakeTransparent(ExtDesk_Icons.pdf64);
        public static Bitmap pdf256 = MakeTransparent(ExtDesk_Icons.pdf256);
        public static Bitmap word16 = MakeTransparent(ExtDesk_Icons.word16);
        public static Bitmap word32 = MakeTransparent(ExtDesk_Icons.word32);
        public static Bitmap word48 = MakeTransparent(ExtDesk_Icons.word48);
        public static Bitmap word64 = MakeTransparent(ExtDesk_Icons.word64);
        public static Bitmap word256 = MakeTransparent(ExtDesk_Icons.word256);
        public static Bitmap excel16 = MakeTransparent(ExtDesk_Icons.excel16);
        public static Bitmap excel32 = MakeTransparent(ExtDesk_Icons.excel32);
        public static Bitmap excel48 = MakeTransparent(ExtDesk_Icons.excel48);
        public static Bitmap excel64 = MakeTransparent(ExtDesk_Icons.excel64);
        public static Bitmap excel256 = MakeTransparent(ExtDesk_Icons.excel256);

        //
        // --- Master Card icons ---
        //
        public static Bitmap card_inserting128x128 = MakeTransparent(ExtDesk_Icons.card_inserting128x128);
        /// <summary>
        /// Nothing in this class disposes any of these fields, so each bitmap lives as long as a
        /// field or a caller still refers to it.
        /// </summary>
        public static Bitmap spacer = MakeTransparent(ExtDesk_Icons.spacer);
        public static Bitmap visa49x30 = MakeTransparent(ExtDesk_Icons.visa49x30);
        public static Bitmap mastercard49x30 = MakeTransparent(ExtDesk_Icons.mastercard49x30);
        public static Bitmap amex49x30 = MakeTransparent(ExtDesk_Icons.amex49x30);
        public static Bitmap discover49x30 = MakeTransparent(ExtDesk_Icons.discover49x30);
        public static Bitmap menubar_16x16 = MakeTransparent(ExtDesk_Icons.menubar_16x16);
        public static Bitmap SMSCreditTable600x180 = MakeTransparent(ExtDesk_Icons.SMSCreditTable600x180);
        public static Bitmap synchronize128x128 = MakeTransparent(ExtDesk_Icons.synchronize128x128);

        //
        // --- Public Icons ---
        //
        public static Bitmap warning30 = MakeTransparent(ExtDesk_Icons.icons8_error_30);
        /// <summary>
        /// This field and warning30 just above are named differently from the resources they read,
        /// icons8_information_32 and icons8_error_30. Search by resource name when tracing where
        /// one of these images comes from.
        /// </summary>
        public static Bitmap information32 = MakeTransparent(ExtDesk_Icons.icons8_information_32);
    }
}
