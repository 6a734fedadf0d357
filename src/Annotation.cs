using System;
using System.Drawing;

namespace eLearning
{
	/**
	* public class Annotation
	* one mark on the canvas: its type, pen and the points with the time each was recorded
	*/
	public class Annotation
	{
		private String type;
		private Pen pen;
		private java.util.Vector zeitPunkte = new java.util.Vector();

		//textbox
		private String[] lines;
		private Font font;
		private bool umrandet;
		private bool ausgefuellt;
		private SolidBrush brush;

		public Annotation(String type)
		{
			// The very string given is kept: XmlSchnittstelle compares the type by reference.
			this.type = type;
		}

		public Annotation(String type, Pen pen) : this(type)
		{
			this.pen = pen;
		}

		public virtual void addPoint(int x, int y, DateTime time)
		{
			addPoint(new Point(x, y), time);
		}

		public virtual void addPoint(Point point, DateTime time)
		{
			zeitPunkte.addElement(new ZeitPunkt(time, point));
		}

		public virtual Point getPointAt(int index)
		{
			return ((ZeitPunkt)zeitPunkte.elementAt(index)).getPoint();
		}

		public virtual Point getLastPoint()
		{
			return ((ZeitPunkt)zeitPunkte.lastElement()).getPoint();
		}

		public virtual int getSize()
		{
			return zeitPunkte.size();
		}

		public virtual java.util.Vector getZeitPunkte()
		{
			return zeitPunkte;
		}

		public virtual String getType()
		{
			return type;
		}

		public virtual Pen getPen()
		{
			return pen;
		}

		public virtual String[] getLines()
		{
			return lines;
		}

		public virtual void setLines(String[] lines)
		{
			this.lines = lines;
		}

		public virtual Font getFont()
		{
			return font;
		}

		public virtual void setFont(Font font)
		{
			this.font = font;
		}

		public virtual bool getUmrandet()
		{
			return umrandet;
		}

		public virtual void setUmrandet(bool umrandet)
		{
			this.umrandet = umrandet;
		}

		public virtual bool getAusgefuellt()
		{
			return ausgefuellt;
		}

		public virtual void setAusgefuellt(bool ausgefuellt)
		{
			this.ausgefuellt = ausgefuellt;
		}

		public virtual SolidBrush getBrush()
		{
			return brush;
		}

		public virtual void setBrush(SolidBrush brush)
		{
			this.brush = brush;
		}

		/**
		* a copy with its own list of points, so points added to the copy leave this one as it is
		*/
		public virtual Annotation cloneAnnotation()
		{
			Annotation copy = (Annotation)MemberwiseClone();
			copy.zeitPunkte = new java.util.Vector();
			for (int i = 0; i < getSize(); i++)
				copy.zeitPunkte.addElement(zeitPunkte.elementAt(i));
			return copy;
		}
	}
}
