using System.Data.SqlClient;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlAttributeRelation
{
public ExtCore_Context context;
public ExtCore_DescInteger descintAttributeRefAttributeId;
public ExtCore_DescInteger descintAttributeRefOwnerId;
public ExtCore_DescString descstrAttributeName;
public ExtCore_SqlTable sqltableAttribute;
public ExtCore_SqlTable sqltableAttributeRef;
public ExtCore_SqlAttributeRelation(ExtCore_Context context, ExtCore_SqlTable sqltableAttributeRef, ExtCore_DescInteger descintAttributeRefOwnerId, ExtCore_DescInteger descintAttributeRefAttributeId, ExtCore_SqlTable sqltableAttribute, ExtCore_DescString descstrAttributeName)
{// open constructor
	this.context = context;
	this.sqltableAttributeRef = sqltableAttributeRef;
	this.descintAttributeRefOwnerId = descintAttributeRefOwnerId;
	this.descintAttributeRefAttributeId = descintAttributeRefAttributeId;
	this.sqltableAttribute = sqltableAttribute;
	this.descstrAttributeName = descstrAttributeName;
}// close constructor
}// close class

}// close namespace
