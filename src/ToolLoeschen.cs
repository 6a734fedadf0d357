namespace eLearning
{
using System.Windows.Forms;
using System.Drawing;

using Graphics = System.Drawing.Graphics;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

/**
* public class ToolLoeschen; 
* one of the tools which can be used.
*/		
public class ToolLoeschen: Tool
{
		//==============================================================
		//constructor
		//==============================================================
		public ToolLoeschen():base()
		{
		}
		
		
		
		//================================================================================
		//methods
		//================================================================================

		/**
		*the process begins, if user presses down mouse.
		*/
		public  override void mouseDown(Graphics graphics, MouseEventArgs e)
		{
		}

		/**
		*the process ends, if user has released the mouse.
		*/
		public override Annotation mouseUp(MouseEventArgs e)
		{
			// Returning null tells the caller that this gesture produced no annotation to store.
			return null;
		}
		
		
	}
}
