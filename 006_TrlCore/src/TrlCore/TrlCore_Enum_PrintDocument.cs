/*
 * Voter label document codes: Nick 44956 and Formal 44957.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PrintDocument
    {
        Labels_Voter_Avery5160_Formal = 44957,
        Labels_Voter_Avery5160_Nick = 44956,
    };
}
