/*
 * Panel that hosts one rich text box. The constructor creates the box and a page list. Prepare
 * sizes and colours the panel, insets the box, anchors it, and adds it to Controls, so the box is
 * only part of the panel once Prepare has run.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing       ;

using ExtCore   ;


namespace ExtDeskNet
{
       public class ExtDesk_Panel_RichTextboxEditor : ExtDesk_Panel
       {
              private ExtCore_ArrayList           Pages                { get ; set ; }
              private ExtDesk_RichTextBox         RichTextBox          { get ; set ; }

              public ExtDesk_Panel_RichTextboxEditor( ExtCore_Context context)
                     : base(context)
              {
                            Pages                 = new ExtCore_ArrayList( context )  ;
                            RichTextBox           = new ExtDesk_RichTextBox( context) ;
              }

              public void OnSizeChanged( object sender, EventArgs evArgs ) 
              {
              }

              public void Prepare()
              {
                     this.Width                   = 400 ;
                     this.Width                   = 600 ;
                     this.AutoScroll              = true ;


                     // The registered handler has an empty body, so resizing runs no code of its
                     // own here.
                     this.RegisterSizeChanged( OnSizeChanged ) ;

                     this.BackColor   = Color.LightBlue;

                     RichTextBox.Location                = new Point(50,50);
                     // The box starts at (50, 50) and is 100 smaller than the panel in each
                     // dimension. With a width of 600 it is 500 wide, leaving 50 on each side; the
                     // height uses the panel's current height in the same way.
                     RichTextBox.Width                   = this.Width - 100;
                     RichTextBox.Height                  = this.Height - 100;
                     RichTextBox.AnchorAllSides();

                     this.Controls.Add( RichTextBox );
              }
       }

}
