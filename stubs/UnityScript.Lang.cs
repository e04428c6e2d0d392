// Stand-in for the UnityScript runtime types that the converted scripts call; the real ones ship
// only with the Unity engine.
using System.Collections.Generic;

namespace UnityScript.Lang {
	/// <summary>UnityScript's untyped growable array.</summary>
	public class Array {
		List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index] {
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Add (object value) {
			items.Add(value);
		}

		/// <summary>A new Array holding this one's values, then the other's.</summary>
		public Array Concat (Array other) {
			Array both = new Array();
			both.items.AddRange(items);
			both.items.AddRange(other.items);
			return both;
		}
	}

	public static class UnityBuiltins {
		public static int parseInt (string value) {
			return int.Parse(value);
		}
	}
}
