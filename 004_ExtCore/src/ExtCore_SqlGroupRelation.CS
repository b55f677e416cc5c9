using System.Data.SqlClient;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlGroupRelation
{
public ExtCore_Context context;
public ExtCore_DescInteger descintGroupRefGroupId;
public ExtCore_DescInteger descintGroupRefOwnerId;
public ExtCore_DescString descstrGroupName;
public ExtCore_SqlTable sqltableGroup;
public ExtCore_SqlTable sqltableGroupRef;
public ExtCore_SqlGroupRelation(ExtCore_Context context, ExtCore_SqlTable sqltableGroupRef, ExtCore_DescInteger descintGroupRefOwnerId, ExtCore_DescInteger descintGroupRefGroupId, ExtCore_SqlTable sqltableGroup, ExtCore_DescString descstrGroupName)
{// open constructor
	this.context = context;
	this.sqltableGroupRef = sqltableGroupRef;
	this.descintGroupRefOwnerId = descintGroupRefOwnerId;
	this.descintGroupRefGroupId = descintGroupRefGroupId;
	this.sqltableGroup = sqltableGroup;
	this.descstrGroupName = descstrGroupName;
}// close constructor
}// close class

}// close namespace
