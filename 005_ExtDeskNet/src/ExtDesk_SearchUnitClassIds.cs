/*
 * Search unit identifiers numbered in declaration order, from Attribute at 16782 through
 * User_General at 16792.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_SearchUnitClassIds
	{
		Attribute = 16782,
		BadReference,
		Column,
		ConnectionAudit,
		Favorite,
		Group,
		MetaDatabase_General,
		Session_Control,
		Session_User,
		SQL,
		User_General
	}
}
