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
	* public class ToolRechteck; 
	* one of the tools which can be used.
	* user can draw a rectangle.
	*/		
	public class ToolRechteck: Tool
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

		public ToolRechteck(WebPresenter form, Pen pen):base()
		{
			// The screenshot is taken once here and serves as the clean background for every
			// preview redraw.
			this.form=form;
			screenshot = this.form.getScreenshot();
			this.pen = pen;
			annotation = new Annotation("Rechteck",this.pen);
		}
		
		
		
		//================================================================================
		//methods
		//================================================================================

		//initialize the drawing
		/**
		*the process begins, if user presses down mouse.
		*/
		public override void mouseDown(Graphics graphics, MouseEventArgs e)
		{
			this.graphics = graphics;
			initTime = DateTime.Now;
			start = new Point(e.X, e.Y);
			// A click without a move keeps the press point as both corners.
			x1 = x2 = e.X;
			y1 = y2 = e.Y;
		}

		public override void mouseMove(MouseEventArgs e)
		{
			// Min and max normalize the corners so x1,y1 is always top-left, whichever way the
			// drag went.
			x1 = Math.Min(start.X, e.X);
			y1 = Math.Min(start.Y, e.Y);
			x2 = Math.Max(start.X, e.X);
			y2 = Math.Max(start.Y, e.Y);
			int width = x2-x1;
			// Width and height come from the normalized corners, so they are never negative even
			// when dragging up or to the left.
			int height = y2-y1;
			// Repainting the stored screenshot first wipes the previous preview rectangle, so only
			// the current one stays visible.
			graphics.DrawImage(screenshot, 0, 0);
			graphics.DrawRectangle(pen, x1, y1, width, height);
		}


		/**
		*the process ends, if user has released the mouse.
		*/
		public override Annotation mouseUp(MouseEventArgs e)
		{
			screenshot = form.getScreenshot();
			// Only the two normalized corners are stored, the first stamped with the press time
			// and the second with the release time.
			annotation.addPoint(x1, y1, initTime);
			annotation.addPoint(x2, y2, DateTime.Now);
			// The temp screen is handed the current screenshot once the rectangle is finished.
			form.setTempScreen(form.getScreenshot());
			return annotation;
		}

		public override void neuZeichnen(Graphics graphics, Annotation annotation)
		{
			// mouseUp stores the normalized corners, top-left first.
			Point start = annotation.getPointAt(0);
			Point end = annotation.getLastPoint();
			graphics.DrawRectangle(annotation.getPen(), start.X, start.Y, end.X-start.X, end.Y-start.Y);
		}

		public virtual void setPanel(Panel panel)
		{
			this.panel = panel;
		}

		public override void reset()
		{
			annotation = new Annotation("Rechteck",this.pen);
		}

		public override void setPen(Pen pen)
		{
			this.pen = pen;
		}

		public virtual Pen getPen()
		{
			return pen;
		}
		
	}
}
