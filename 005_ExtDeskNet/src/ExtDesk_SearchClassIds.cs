/*
 * Search class identifiers running from ConnectionAudit at 16768 up to User at 16775.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_SearchClassIds
	{
		ConnectionAudit = 16768,
		Generic,
		Internal,
		MetaDatabase,
		Session,
		UpdateDetail,
		UpdateHeader,
		User
	}
}
