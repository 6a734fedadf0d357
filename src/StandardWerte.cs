using System;
using System.Windows.Forms;
using System.Drawing;
namespace eLearning
{
	/**
	* public class StandardWerte
	*/
	[Serializable]
	public class StandardWerte
	{

		//==============================================================
		//variables
		//==============================================================

		//toolpalette - zeichnen

		//color
		private int zeichnenColor;

		//linewidth
		private float zeichnenWidth;

		//alpha value
		private int zeichnenTransparenz;

		//smooth drawing
		private bool zeichnenGlaettung;

		//tolerance distance
		private int zeichnenToleranz;

		//farbauswahl
		private bool zeichenFarbauswahl;




		//textmarker

		//color
		private int textmarkerColor;

		//alpha value
		private int textmarkerTransparenz;

		//farbauswahl
		private bool textmarkerFarbauswahl;




		//textbox
		
		//color
		private int textboxColor;

		//linewidth
		private float textboxWidth;

		//alpha value
		private int textboxTransparenz;

		//boolean bubble ausfuellen
		private bool textboxSprechblaseAusfuellen;

		//boolean bubble umranden
		private bool textboxSprechblaseUmranden;

		//kursiv
		private bool textboxItalic;

		//fett
		private bool textboxBold;

		//size
		private float textboxSize;

		//textcolor
		private int textboxTextColor;

		//style
		private String textboxStyle;
		
		//farbauswahl
		private bool textboxFarbauswahl;

		//==============================================================
		//constructor
		//==============================================================
		public StandardWerte()
		{
		}


		//================================================================================
		//methods
		//================================================================================

		//zeichnen

		/**
		* zeichnen-method
		* sets the zeichnenColor and zeichnenWidth
		* @param pen type pen 
		*/
		public virtual void setZeichnenPen(Pen pen)
		{
			zeichnenWidth = pen.Width;
			// The color is kept as an ARGB int so the class can be serialized, since Pen itself
			// cannot.
			zeichnenColor = pen.Color.ToArgb();
		}

		/**
		* zeichnen-method
		* sets the zeichnenTransparenz
		* @param transparenz value of transparency 
		*/
		public virtual void setZeichnenTransparenz(int transparenz)
		{
			zeichnenTransparenz = transparenz;
		}

		/**
		* zeichnen-method
		* sets zeichnenGlaettung
		* @param glaettung true or false
		*/
		public virtual void setZeichnenGlaettung(bool glaettung)
		{
			zeichnenGlaettung = glaettung;
		}

		/**
		* zeichnen-method
		* sets zeichnenToleranz
		* @param toleranz value of tolerance
		*/
		public virtual void setZeichnenToleranz(int toleranz)
		{
			zeichnenToleranz = toleranz;
		}




		//textmarker

		/**
		* textmarker-method
		* sets the textmarkerColor
		* @param pen type pen 
		*/
		public virtual void setTextmarkerPen(Pen pen)
		{
			textmarkerColor = pen.Color.ToArgb();
		}

		/**
		* textmarker-method
		* sets the textmarkerTransparenz
		* @param transparenz value of transparency 
		*/
		public virtual void setTextmarkerTransparenz(int transparenz)
		{
			textmarkerTransparenz = transparenz;
		}




		//textbox

		/**
		* textbox-method
		* sets color and width
		* @param pen type pen 
		*/
		public virtual void setTextboxPen(Pen pen)
		{
			textboxColor = pen.Color.ToArgb();
			textboxWidth = pen.Width;
		}

		/**
		* textbox-method
		* sets textboxSprechblaseAusfuellen
		* @param ausfuellen true or false 
		*/
		public virtual void setTextboxSprechblaseAusfuellen(bool ausfuellen)
		{
			textboxSprechblaseAusfuellen = ausfuellen;
		}

		/**
		* textbox-method
		* sets textboxSprechblaseUmranden
		* @param umranden true or false 
		*/
		public virtual void setTextboxSprechblaseUmranden(bool umranden)
		{
			textboxSprechblaseUmranden = umranden;
		}

		/**
		* textbox-method
		* sets the boxTransparenz
		* @param transparenz value of transparency 
		*/
		public virtual void setTextboxTransparenz(int transparenz)
		{
			textboxTransparenz = transparenz;
		}

		/**
		* textbox-method
		* sets the textboxFont
		* @param font type font
		* @param color as int value 
		*/
		public virtual void setTextboxFont(Font font,int color)
		{
			textboxBold = font.Bold;
			textboxItalic = font.Italic;
			textboxSize = font.Size;
			// Only the family name, size, bold and italic are kept; other style flags such as
			// underline are dropped.
			textboxStyle = font.FontFamily.Name;
			textboxTextColor = color;
		}




		/**
		* Zeichnen-method
		* sets the colorselecter on or off
		* @param auswahl true or false
		*/
		public virtual void setZeichnenFarbauswahl(bool auswahl)
		{
			zeichenFarbauswahl = auswahl;
		}

		/**
		* Textmarker-method
		* sets the colorselecter on or off
		* @param auswahl true or false
		*/
		public virtual void setTextmarkerFarbauswahl(bool auswahl)
		{
			textmarkerFarbauswahl = auswahl;
		}

		/**
		* Textbox-method
		* sets the colorselecter on or off
		* @param auswahl true or false
		*/
		public virtual void setTextboxFarbauswahl(bool auswahl)
		{
			textboxFarbauswahl = auswahl;
		}




		/**
		* zeichnen-method
		* returns the zeichnenpen
		* @return zeichnenPen
		*/
		public virtual Pen getZeichnenPen()
		{
			// A new Pen is built on every call, and callers own and dispose it.
			Pen pen = new Pen(Color.FromArgb(zeichnenColor), zeichnenWidth);
			return pen;
		}

		/**
		* zeichnen-method
		* returns zeichnenTransparenz
		* @return zeichnenTransparenz
		*/
		public virtual int getZeichnenTransparenz()
		{
			return zeichnenTransparenz;
		}

		/**
		* zeichnen-method
		* returns zeichnenGlaettung
		* @return zeichnenGlaettung
		*/
		public virtual bool getZeichnenGlaettung()
		{
			return zeichnenGlaettung;
		}

		/**
		* zeichnen-method
		* returns the zeichnenToleranz
		* @return zeichnenToleranz
		*/
		public virtual int getZeichnenToleranz()
		{
			return zeichnenToleranz;
		}




		/**
		* textmarker-method
		* returns the textmarkerPen
		* @return textmarkerPen
		*/
		public virtual Pen getTextmarkerPen()
		{
			// Only the color is kept for the highlighter, so the returned pen has the default
			// width of 1.
			Pen pen = new Pen(Color.FromArgb(textmarkerColor));
			return pen;
		}

		/**
		* textmarker-method
		* returns textmarkerTransparenz
		* @return textmarkerTransparenz
		*/
		public virtual int getTextmarkerTransparenz()
		{
			return textmarkerTransparenz;
		}




		/**
		* textbox-method
		* returns the textboxPen
		* @return textboxPen
		*/
		public virtual Pen getTextboxPen()
		{
			Pen pen = new Pen(Color.FromArgb(textboxColor), textboxWidth);
			return pen;
		}

		/**
		* textbox-method
		* returns the textboxSprechblaseAusfuellen
		* @return textboxSprechblaseAusfuellen
		*/
		public virtual bool getTextboxSprechblaseAusfuellen()
		{
			return textboxSprechblaseAusfuellen;
		}

		/**
		* textbox-method
		* returns the textboxSprechblaseUmranden
		* @return textboxSprechblaseUmranden
		*/
		public virtual bool getTextboxSprechblaseUmranden()
		{
			return textboxSprechblaseUmranden;
		}

		/**
		* textbox-method
		* returns textboxTransparenz
		* @return textboxTransparenz
		*/
		public virtual int getTextboxTransparenz()
		{
			return textboxTransparenz;
		}

		/**
		* textbox-method
		* returns the textboxFont
		* @return textboxFont
		*/
		public virtual Font getTextboxFont()
		{
			// Bold and italic are combined as flags; with neither set the style stays Regular.
			FontStyle fstyle = FontStyle.Regular;
			if(textboxBold)
				fstyle |= FontStyle.Bold;
			if(textboxItalic)
				fstyle |= FontStyle.Italic;
			// The font is rebuilt from its family name, so if that name is null or not installed
			// the Font constructor may throw.
			Font thisFont = new Font(textboxStyle, textboxSize, fstyle);
			return thisFont;
		}

		/**
		* textbox-method
		* returns the textboxTextColor
		* @return textboxTextColor
		*/
		public virtual Color getTextboxTextColor()
		{
			// The text color is stored as an ARGB int, the same way as the pen colors.
			return Color.FromArgb(textboxTextColor);
		}

		/**
		* Zeichnen-method
		* returns the zeichenFarbauswahl
		* @return zeichenFarbauswahl
		*/
		public virtual bool getZeichnenFarbauswahl()
		{
			return zeichenFarbauswahl;
		}

		/**
		* Textmarker-method
		* returns the textmarkerFarbauswahl
		* @return textmarkerFarbauswahl
		*/
		public virtual bool getTextmarkerFarbauswahl()
		{
			return textmarkerFarbauswahl;
		}

		/**
		* Textbox-method
		* returns the textboxFarbauswahl
		* @return textboxFarbauswahl
		*/
		public virtual bool getTextboxFarbauswahl()
		{
			return textboxFarbauswahl;
		}
	}
}
