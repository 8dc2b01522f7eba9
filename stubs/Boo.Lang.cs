// Stand-in for the Boo runtime that the scripts converted from UnityScript import: only the
// members that they call.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

		public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
	}
}
