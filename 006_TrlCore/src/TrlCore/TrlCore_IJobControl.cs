/*
 * Contract through which a long-running job reports progress steps and text and exposes a settable
 * cancel flag.
 */
namespace TrlCore {
    public interface TrlCore_IJobControl {
        bool CancelFlag { get; set; }
        void Reset(int intExtent);
        void SetStep(int intStep);
        void SetText(string strMessage);
        void Step();
        void Step(int intStep);
    }

}
