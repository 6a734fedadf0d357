// Stand-in for the J# runtime (vjslib): java.util.Vector, only the members this program calls.
using System.Collections.Generic;

namespace java.util
{
	public class Vector
	{
		private readonly List<object> elements = new List<object>();

		public virtual void addElement(object element)
		{
			elements.Add(element);
		}

		public virtual object elementAt(int index)
		{
			return elements[index];
		}

		public virtual object firstElement()
		{
			return elements[0];
		}

		public virtual object lastElement()
		{
			return elements[elements.Count - 1];
		}

		public virtual int size()
		{
			return elements.Count;
		}
	}
}
