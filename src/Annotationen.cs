using System.Collections.Generic;

namespace eLearning
{
	/**
	* public class Annotationen
	* the annotations of one slide in the order they were made
	*/
	public class Annotationen
	{
		private List<Annotation> annotationen = new List<Annotation>();

		public virtual int getSize()
		{
			return annotationen.Count;
		}

		public virtual Annotation getElementAt(int index)
		{
			return annotationen[index];
		}

		public virtual void addAnnotation(Annotation annotation)
		{
			annotationen.Add(annotation);
		}

		/**
		* puts neu where alt stands, e.g. the freehand stroke back in place of its straightened line
		*/
		public virtual void replaceAnnotation(Annotation alt, Annotation neu)
		{
			annotationen[annotationen.IndexOf(alt)] = neu;
		}

		public virtual void clear()
		{
			annotationen.Clear();
		}
	}
}
