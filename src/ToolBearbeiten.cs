namespace eLearning
{
	using Graphics = System.Drawing.Graphics;
	using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
	
	/**
	* public class ToolBearbeiten; 
	* deactivates the active tool
	*/		
	public class ToolBearbeiten: Tool
	{
		//==============================================================
		//constructor
		//==============================================================
		public ToolBearbeiten():base()
		{
		}
		
		
		
		//================================================================================
		//methods
		//================================================================================

		/**
		*the mouse press down process. do nothing.
		*/
		public  override void mouseDown(Graphics graphics, MouseEventArgs e)
		{
		}

		/**
		*the mouse press up process. do nothing.
		*/
		public override Annotation mouseUp(MouseEventArgs e)
		{
			// Returning null tells the caller that no annotation came out of this mode.
			return null;
		}
		
		
	}
}
