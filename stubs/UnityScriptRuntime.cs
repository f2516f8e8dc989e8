// Stand-in for Boo.Lang.Runtime and UnityScript.Lang, the runtime of the compiler the scripts came from: the members they call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the text and the value, as the script language's + does.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The whole number, dropping the fraction.</summary>
		public static int parseInt(float value) => (int)value;
	}
}
