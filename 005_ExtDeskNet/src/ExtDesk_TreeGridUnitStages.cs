namespace ExtDeskNet
{
    /// <summary>
    /// The stages of an ExtDesk_TreeGridUnit (its Stage property): not yet prepared, prepared, and
    /// the after-preparation step done.
    /// </summary>
    public enum ExtDesk_TreeGridUnitStages
    {
        unprepared = 0,
        prepared = 1,
        preparedafter = 2
    }
}
