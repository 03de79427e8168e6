/*
 * Request class in the API namespace that declares no members.
 */
namespace VelriRex.KnownObjects.API
{
	public class QueryRequest
	{
	}
}
