/*
 * Supplies the set of small icons used when an address is displayed. The set is built once and
 * cached in a static field, so every instance and every context shares the same array.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Address
    {
        public static System.Drawing.Image[] Images;

        public TrlCore_Context context { get; set; }

        #region CONSTRUCTION

        public TrlDesk_Address(TrlCore_Context context)
        {
            this.context = context;
        }

        public static System.Drawing.Image[] GetDefaultDisplayAddressImages(TrlCore_Context context)
        {
            // After the first call the cached array comes back as is, and the context argument has
            // no effect.
            if (Images != null)
                return Images;

            // There are six slots. Slots 0 and 5 are transparent, and slots 3 and 4 hold the same
            // icon.
            Images = new System.Drawing.Image[6];
            Images[0] = ExtDesk_Icon.transparent16;
            Images[1] = ExtDesk_Icon.home_yellow16;
            Images[2] = ExtDesk_Icon.home_purple16;
            Images[3] = ExtDesk_Icon.point_of_sale16;
            Images[4] = ExtDesk_Icon.point_of_sale16;
            Images[5] = ExtDesk_Icon.transparent16;

            return Images;
        }
        #endregion
    }
}
