/*
 * An empty class with no members, whose instances carry no state.
 */
namespace QueryForm
{
	public class QueryDataBase 
	{
	}
}
