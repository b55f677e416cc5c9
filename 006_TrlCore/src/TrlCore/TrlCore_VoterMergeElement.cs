/*
 * Plain holder pairing a target contact id with a source contact id.
 */
namespace TrlCore
{
	public class TrlCore_VoterMergeElement
	{
		public int TargetContactId;
		public int SourceContactId;
	}
}
