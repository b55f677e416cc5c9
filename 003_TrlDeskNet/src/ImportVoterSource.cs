namespace TrlDeskNet
{
	/// <summary>
	/// Voter.SourceId of the contribution import, for the sources whose rows carry extra notes.
	/// 9 sets the lobbyist flag and 6 logs the amount given to another campaign, as the import's
	/// other copy of these checks reads them.
	/// </summary>
	public enum ImportVoterSource
	{
		AlvoraDorvoto = 6,
		TelnenoCountyDemo = 9,
		MeltalorEvdeVia = 83427,
		JalneTix = 83428,
	}
}
