/*
 * Base class for popup panels. The constructor marks the panel as a top-level panel form and caps
 * class labels at 100. PrepareControlButtons creates only an OK button and makes it the
 * AcceptButton.
 */
using System.Windows.Forms ;

using ExtCore              ;

namespace ExtDeskNet
{
        public abstract class ExtDesk_Panel_Popup : ExtDesk_Panel_Form
        {
              public ExtDesk_Panel_Popup
              (
                        ExtCore_Context          context,
                        object                   objOwner
              ) :
              base
              (
                        context,
                        objOwner
              )
              {
                        TopLevelPanelForm          = true                ;
                        MaxClassLabelWidth         = 100                 ;
              }

              public override void PrepareControlButtons()
              {
                        AcceptButton               = CreateControlButton_OK() ;
              }
        }
}
