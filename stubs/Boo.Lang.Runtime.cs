// Stand-in for the Boo runtime helper that the UnityScript-to-C# conversion calls; the real one is
// not served by a package registry here.
using System;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		/// <summary>Joins the two strings, a null counting as empty.</summary>
		public static string op_Addition (string lhs, string rhs) {
			return (lhs ?? string.Empty) + (rhs ?? string.Empty);
		}

		public static object Coerce (object value, Type toType) {
			return Convert.ChangeType(value, toType);
		}
	}
}
