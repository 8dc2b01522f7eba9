// Stand-in for UnityScript's runtime library: its Array, with only the members that the scripts
// call.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array() { }

		public Array(object[] items) : base(items) { }

		public int length { get { return Count; } }

		public void Push(object value) { Add(value); }
	}
}
