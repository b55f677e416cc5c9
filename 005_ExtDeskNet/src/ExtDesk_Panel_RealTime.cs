/*
 * Base for panels whose control area holds just an OK button. PrepareControlButtons is sealed, so
 * subclasses cannot change it. It creates nothing when ShowControlPanel is false and sets
 * AcceptButton only when AutoAccept is on.
 */
using System.Windows.Forms ;

using ExtCore ;

namespace ExtDeskNet
{
        public abstract class ExtDesk_Panel_RealTime : ExtDesk_Panel_Form
        {
              public ExtDesk_Panel_RealTime(ExtCore_Context context, object objOwner) : base(context, objOwner)
              {

              }

              public sealed override void PrepareControlButtons()
              {
                     if ( !ShowControlPanel )
                     {
                            return ;
                     }

                     CreateControlButton_OK () ;

                     if ( AutoAccept )
                     {
                            AcceptButton         = Button_OK ;
                     }
              }
        }
}
