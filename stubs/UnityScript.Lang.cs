// Stand-in for the UnityScript runtime's untyped array, which the converted scripts use; the real
// one ships only with the Unity engine.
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
}
