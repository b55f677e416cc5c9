using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Registry ids of the FEC Form 3 cycle-to-date amounts carried in from before the first
    /// report (the Form 3 cycle adjustment dialog); the same keys as
    /// TrlCore_Enum_Key.Form3_CycleAdjust_Line_*.
    /// </summary>
    public enum TrlTyp_RegistryId
    {
        FEC_Form3_6a_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_6a,
        FEC_Form3_6b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_6b,
        FEC_Form3_6c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_6c,
        FEC_Form3_7a_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_7a,
        FEC_Form3_7b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_7b,
        FEC_Form3_7c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_7c,
        FEC_Form3_11ai_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11ai,
        FEC_Form3_11aii_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11aii,
        FEC_Form3_11aiii_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11aiii,
        FEC_Form3_11b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11b,
        FEC_Form3_11c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11c,
        FEC_Form3_11d_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11d,
        FEC_Form3_11e_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_11e,
        FEC_Form3_12_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_12,
        FEC_Form3_13a_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_13a,
        FEC_Form3_13b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_13b,
        FEC_Form3_13c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_13c,
        FEC_Form3_14_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_14,
        FEC_Form3_15_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_15,
        FEC_Form3_16_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_16,
        FEC_Form3_17_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_17,
        FEC_Form3_18_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_18,
        FEC_Form3_19a_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_19a,
        FEC_Form3_19b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_19b,
        FEC_Form3_19c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_19c,
        FEC_Form3_20a_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_20a,
        FEC_Form3_20b_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_20b,
        FEC_Form3_20c_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_20c,
        FEC_Form3_20d_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_20d,
        FEC_Form3_21_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_21,
        FEC_Form3_22_CyclePriorTotal = (int)TrlCore_Enum_Key.Form3_CycleAdjust_Line_22,
    }
}
