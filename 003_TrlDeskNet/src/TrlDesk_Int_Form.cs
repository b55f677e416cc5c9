/*
 * Thin form base that only forwards its two constructors, with or without a parent form, to
 * TrlDesk_Form.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Int_Form : TrlDesk_Form {
    public TrlDesk_Int_Form(TrlCore_Context context)
        : base(context) {
    }

    public TrlDesk_Int_Form(TrlCore_Context context, ExtDesk_Form frmPar)
        : base(context, frmPar) {
    }
  }
}
