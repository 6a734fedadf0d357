/*
 * Records a laser-pointer gesture as timestamped points. The press switches to a cursor loaded in
 * the constructor, and the press, each move and the release each add a point. The release restores
 * the cursor that was current at construction and returns the annotation, which keeps growing
 * until reset replaces it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace eLearning
{
	public class ToolLaserpointer : Tool
	{
		private Cursor standardCursor;
		private Cursor laserpointer;
		private Annotation annotation;
		public ToolLaserpointer()
		{
			annotation = new Annotation("Laserpointer");
			standardCursor = Cursor.Current;
			laserpointer = new Cursor("./laserpointer.cur");
		}
		public override void mouseDown(Graphics graphics, MouseEventArgs e)
		{
			Cursor.Current = laserpointer;
			annotation.addPoint(e.X, e.Y, DateTime.Now);
		}
		public override void mouseMove(MouseEventArgs e)
		{
			annotation.addPoint(e.X, e.Y, DateTime.Now);
		}
		public override Annotation mouseUp(MouseEventArgs e)
		{
			Cursor.Current = standardCursor;
			annotation.addPoint(e.X , e.Y , DateTime.Now);
			return annotation;
		}
		public override void reset()
		{
			annotation = new Annotation("Laserpointer");
		}
		
	}
}
