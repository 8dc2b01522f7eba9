// Stand-in for the Boo runtime that the scripts converted from UnityScript import: only the
// members that they call.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}
