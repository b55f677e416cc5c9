/*
 * Memorial kinds: HonorOf 1, MemoryOf 2 and ShowInProgramAs 3.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_MemorialType
    {
        HonorOf = 1,
        MemoryOf = 2,
        ShowInProgramAs = 3,
    };
}
