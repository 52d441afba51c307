// Stand-in for the SimpleJSON library: nothing of it is called, so only its namespace is here.
namespace SimpleJSON
{
	public class JSONNode
	{
	}
}
