/*
 * Base for the drawing tools: each method is an empty hook or returns null, so a subclass
 * overrides only the mouse, redraw, reset and pen steps it uses.
 */
using System.Windows.Forms;
using System.Drawing;

namespace eLearning
{
	public class Tool
	{
		public Tool()
		{
		}
		public virtual void mouseDown(Graphics graphics, MouseEventArgs e)
		{
		}
		public virtual void mouseMove(MouseEventArgs e)
		{
		}
		public virtual Annotation mouseUp(MouseEventArgs e)
		{
			return null;
		}
		public virtual void neuZeichnen(Graphics graphics, Annotation annotation)
		{
		}
		public virtual void reset()
		{
		}	
		public virtual void setPen(Pen pen)
		{
		}
		
	}
}
