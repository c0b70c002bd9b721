// Stand-in for the Boo runtime (Boo.Lang), which NuGet does not serve: the one operator the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
