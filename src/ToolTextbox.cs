/*
 * Places a text box, joined by a line to a clicked point, in two stages. The press stores the
 * point and a screenshot, and moves redraw the screenshot with a line to the cursor. The release
 * moves the input panel to the release point, clears the form's rich text box and returns null, so
 * setPanel must run first. setText then reads the typed lines, hides the panel, draws the line,
 * box and text, and fills the annotation. neuZeichnen later redraws a stored box from the
 * annotation given to setAnnotation.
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
	* public class ToolTextbox; 
	* one of the tools which can be used.
	* user can write a text box connected to a point by a line.
	*/		
	public class ToolTextbox: Tool
	{
		//==============================================================
		//variables
		//==============================================================

		private Graphics graphics;
		private Pen pen;
		private Font font;
		private Brush brush;

		private Point start; //startpoint

		Annotation annotation;

		//the screenshot with all annotations made until now
		private Image screenshot;
		
		//time
		private DateTime initTime;
		private DateTime connectTime;
		private WebPresenter form;
		private bool boxIstDa;

		//for save the position
		private Panel panel;
		private Point connectPoint;
		private String[] lines;

		//==============================================================
		//constructor
		//==============================================================

		public ToolTextbox(WebPresenter form, Pen pen, Font font, Color color):base()
		{
			boxIstDa=false;
			this.form=form;
			screenshot = this.form.getScreenshot();
			// The pen is copied here and in setPen, so later changes to the caller's pen leave
			// this tool's line and box unchanged.
			this.pen = (Pen) pen.Clone();
			brush = new SolidBrush(color);
			this.font = font;
			annotation = new Annotation("Textbox", this.pen);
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
			screenshot = form.getScreenshot();
			initTime = DateTime.Now;
			start = new Point(e.X, e.Y);
		}

		public override void mouseMove(MouseEventArgs e)
		{
			
			graphics.DrawImage(screenshot, 0, 0);
			graphics.DrawLine(pen, start, new Point(e.X , e.Y ));
		}


		/**
		*the process ends, if user has released the mouse.
		*/
		public override Annotation mouseUp(MouseEventArgs e)
		{
			int width = 0;
			int height = 0;
			// Dragging left or up puts the panel's right or bottom edge on the release point. For
			// example, start (200,150), release (120,100) and a 160×80 panel give Left −40 and Top
			// 20.
			if(start.X > e.X)
				width = panel.Width;
			if(start.Y > e.Y)
				height = panel.Height;
			panel.Left=e.X-width;
			panel.Top=e.Y-height;
			panel.Visible=true;
			
			form.getRichTextBox().Focus();
			form.getRichTextBox().Clear();
			connectTime = DateTime.Now;
			form.panelResult_setCursor(Cursors.Default);
			return null;
		}

		public override void neuZeichnen(Graphics graphics, Annotation annotation)
		{
			// Points and lines come from the annotation held by setAnnotation, while the fill and
			// outline flags come from the argument. The last point is the connect point, where the
			// box is anchored.
			start = this.annotation.getPointAt(0);
			lines = this.annotation.getLines();
			bool ausfuellen = annotation.getAusgefuellt();
			bool umranden = annotation.getUmrandet();
			Point end = this.annotation.getPointAt(this.annotation.getSize()-1);
			this.graphics = graphics;
			int width,height;
			float size=font.Size;
			float border = 9;
			SizeF longest;
			if(lines.Length>0)
				longest = graphics.MeasureString(lines[0],font);
			else
				longest = graphics.MeasureString(" ",font);
			for(int i=1;i<lines.Length;i++)
				if(longest.Width<graphics.MeasureString(lines[i],font).Width)
					longest = graphics.MeasureString(lines[i],font);
			// The width is the widest measured line plus a 9-pixel border on each side, and each
			// line takes font size plus 6. For example, size 12, three lines and a widest line of
			// 100.7 give a width of 118 and a height of 54 + 18 = 72.
			width = (int)(Math.Floor(longest.Width)+2*border);
			height = (int)Math.Floor((font.Size+6)*lines.Length) + (int)(2*border);
			paintLineNoScreen(this.graphics, width, height);
			int x=end.X;
			int y=end.Y;
			if(start.X>end.X)
				x = x - width;
			if(start.Y>end.Y)
				y = y - height;
			if(ausfuellen)
				this.graphics.FillRectangle(pen.Brush, x, y, width, height);
			if(umranden)
				this.graphics.DrawRectangle(pen, x, y, width, height);
			for (int i = 0;  i < lines.Length; i++ )
				this.graphics.DrawString( lines[i], font, brush,  x+border, y+border+(i*(size+6)));
		}

		public virtual void setPanel(Panel panel)
		{
			this.panel = panel;
		}

		public virtual void setFont(Font font)
		{
			this.font = font;
		}

		public override void reset()
		{
			annotation = new Annotation("Textbox", this.pen);
		}

		public virtual Annotation setText(Graphics graphics, bool umranden, bool ausfuellen)
		{
			// Each line of the rich text box becomes one row. With no lines, a blank is measured
			// for the width and the height is only the 18 border pixels.
			lines = form.getRichTextBox().Lines;
			this.graphics = graphics;
			panel.Visible=false;
			int width = panel.Width;
			int height = panel.Height;
			int i;
			float size=font.Size;
			float border = 9;
			SizeF longest;
			if(lines.Length>0)
				longest = graphics.MeasureString(lines[0],font);
			else
				longest = graphics.MeasureString(" ",font);
			for(i=1;i<lines.Length;i++)
				if(longest.Width<graphics.MeasureString(lines[i],font).Width)
					longest = graphics.MeasureString(lines[i],font);
			width = (int)(Math.Floor(longest.Width)+2*border);
			height = (int)Math.Floor((font.Size+6)*lines.Length) + (int)(2*border);
			paintLine(this.graphics, width, height);
			if(ausfuellen)
				this.graphics.FillRectangle(pen.Brush, panel.Left, panel.Top, width, height);
			if(umranden)
				this.graphics.DrawRectangle(pen, panel.Left, panel.Top, width, height);
			for (i = 0;  i < lines.Length; i++ )
				this.graphics.DrawString( lines[i], font, brush,  panel.Left+border, panel.Top+border+(i*(size+6)));
			// The three points are the start point, the box size stored as a point, and the
			// connect point that paintLine just set; neuZeichnen reads the first and the last.
			annotation.addPoint(start, initTime);
			annotation.addPoint(width, height, DateTime.Now);
			annotation.addPoint(connectPoint, connectTime);
			annotation.setFont(font);
			annotation.setLines(lines);
			annotation.setUmrandet(umranden);
			annotation.setAusgefuellt(ausfuellen);
			annotation.setBrush((SolidBrush)brush);
			form.setTempScreen(form.getScreenshot());
			return annotation;
		}

		public override void setPen(Pen pen)
		{
			this.pen = (Pen)pen.Clone();
		}

		public virtual void setBrush(Color color)
		{
			brush = new SolidBrush(color);
		}

		public virtual void paintLine(Graphics graphics)
		{
			this.graphics = graphics;
			this.graphics.DrawImage(screenshot, 0, 0);
			int x;
			// The line ends at the panel corner nearest to start, picked by comparing start with
			// the panel's centre. This overload uses the panel's own edges.
			if(start.X<panel.Left+panel.Width/2)
				x=panel.Left;
			else
				x=panel.Right;
			int y;
			if(start.Y<panel.Top+panel.Height/2)
				y=panel.Top;
			else
				y=panel.Bottom;
			connectPoint = new Point(x,y);
			this.graphics.DrawLine(pen,start,connectPoint);
		}

		public virtual void paintLine(Graphics graphics, int width, int height)
		{
			this.graphics = graphics;
			this.graphics.DrawImage(screenshot, 0, 0);
			int x;
			// The centre test uses the panel's size, but the far corner uses the measured box
			// size, so the line meets the drawn box rather than the panel edge.
			if(start.X<panel.Left+panel.Width/2)
				x=panel.Left;
			else
				x=panel.Left+width;
			int y;
			if(start.Y<panel.Top+panel.Height/2)
				y=panel.Top;
			else
				y=panel.Top+height;
			connectPoint = new Point(x,y);
			this.graphics.DrawLine(pen,start,connectPoint);
		}

		public virtual void paintLineNoScreen(Graphics graphics, int width, int height)
		{
			this.graphics = graphics;
			// No screenshot is drawn here, and the line goes to the annotation's last point, the
			// stored connect point, instead of a corner worked out again.
			connectPoint = annotation.getLastPoint();
			this.graphics.DrawLine(pen,start,connectPoint);
		}

		public virtual void setScreenshot(Image image)
		{
			this.screenshot = image;
		}

		public virtual void setAnnotation(Annotation anno)
		{
			this.annotation = anno;
		}
	}
}
