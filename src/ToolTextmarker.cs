/*
 * Marks a rectangular area with a rectangle filled with the pen's brush. The press records the
 * first point, and every move adds a point and redraws the screenshot with the filled preview. The
 * release adds the last point, refreshes the screenshot and returns the annotation. Points keep
 * adding to the same annotation, so reset must run before the next mark.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace eLearning
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using Graphics = System.Drawing.Graphics;
	using Point = System.Drawing.Point;
	using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

	/**
	* public class ToolTextmarker; 
	* one of the tools which can be used.
	* user can mark a rectangular area.
	*/		
	public class ToolTextmarker: Tool
	{
		//==============================================================
		//variables
		//==============================================================

		private Graphics graphics;
		private Pen pen;
		private Point start;//startpoint

		Annotation annotation;

		//the screenshot with all annotations made until now
		private Image screenshot;

		//for save the position
		private Panel panel;
		private int x1;
		private int x2;
		private int y1;
		private int y2;
		//time
		private DateTime initTime;
		private WebPresenter form;
		
		
		//==============================================================
		//constructor
		//==============================================================

		public ToolTextmarker(WebPresenter form, Pen pen):base()
		{
			this.form=form;
			screenshot = this.form.getScreenshot();
			this.pen = pen;
			annotation = new Annotation("Textmarker", this.pen);
		}
		
		
		
		//================================================================================
		//methods
		//================================================================================

		//initialize the drawing
		/**
		*the process begins, if user presses down mouse.
		*/
		public  override void mouseDown(Graphics graphics, MouseEventArgs e)
		{
			this.graphics = graphics;
			initTime = DateTime.Now;
			start = new Point(e.X, e.Y);
			annotation.addPoint(start, initTime);
		}

		public override void mouseMove(MouseEventArgs e)
		{
			// The corners are normalized so that any drag direction works: start (50,80) and
			// cursor (20,100) give x1 20, y1 80, x2 50 and y2 100, a 30 × 20 rectangle.
			x1 = Math.Min(start.X, e.X);
			y1 = Math.Min(start.Y, e.Y);
			x2 = Math.Max(start.X, e.X);
			y2 = Math.Max(start.Y, e.Y);
			annotation.addPoint(e.X, e.Y, DateTime.Now);
			int width = x2-x1;
			int height = y2-y1;
			// Drawing the screenshot first erases the previous preview, so only the current
			// rectangle shows.
			graphics.DrawImage(screenshot, 0, 0);
			graphics.FillRectangle(pen.Brush, x1, y1, width, height);
		}


		/**
		*the process ends, if user has released the mouse.
		*/
		public override Annotation mouseUp(MouseEventArgs e)
		{
			// A fresh screenshot from the form becomes the background for the next drag's preview.
			screenshot = form.getScreenshot();
			annotation.addPoint(e.X, e.Y, DateTime.Now);
			form.setTempScreen(form.getScreenshot());
			return annotation;
		}

		public override void neuZeichnen(Graphics graphics, Annotation annotation)
		{
			// Redrawing adopts the given annotation and its pen as the tool's own, so a later
			// reset builds the next annotation with that pen. Only the first and last points are
			// used.
			this.annotation = annotation;
			pen = this.annotation.getPen();
			start = this.annotation.getPointAt(0);
			Point end = this.annotation.getPointAt(this.annotation.getSize()-1);
			x1 = Math.Min(start.X, end.X);
			y1 = Math.Min(start.Y, end.Y);
			x2 = Math.Max(start.X, end.X);
			y2 = Math.Max(start.Y, end.Y);
			int width = x2-x1;
			int height = y2-y1;
			graphics.FillRectangle(pen.Brush, x1, y1, width, height);
		}

		public virtual void setPanel(Panel panel)
		{
			this.panel = panel;
		}

		public override void reset()
		{
			annotation = new Annotation("Textmarker", this.pen);
		}

		public override void setPen(Pen pen)
		{
			this.pen = pen;
		}
		
	}
}
