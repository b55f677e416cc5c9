/*
 * A plain pair of strings, record and field, with no behavior.
 */
namespace ExtCore
{
public class SearchTarget
{
public string record;
public string field;
}
}
