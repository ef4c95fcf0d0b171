// Stand-in for UnityScript's Array: entries set and read by index, growing when set past the end.
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		List<object> items = new List<object>();

		public object this[int index] {
			get { return items[index]; }
			set {
				while (items.Count <= index) {
					items.Add(null);
				}
				items[index] = value;
			}
		}
	}
}
