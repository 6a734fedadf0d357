/*
 * Tests the options dialog against the main window. The tests check the defaults on first start.
 * They check that OK writes default.dat, that the new pens reach the drawing tool and that they
 * come back in a newly built dialog. They also check that closing without OK saves nothing but
 * repaints the canvas. The dialog gets the window's own file interface from a private field, and
 * each test reads the pens in effect by drawing a fresh stroke.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace eLearning.Tests
{
	public class OptionenTests : Fenster
	{
		private DialogOptionen Oeffnen()
		{
			// Accessing Form creates and shows the main window first if no test step has done so
			// yet.
			DialogOptionen dialog = new DialogOptionen((DateiSchnittstelle)Feld(Form, "dateiSchnittstelle"), Form);
			dialog.Show();
			Warten();
			return dialog;
		}

		private static T Element<T>(Form dialog, string name) where T : Control
		{
			return (T)dialog.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Selects the drawing tool, draws a three-point stroke, and returns the pen of the last
		/// stored annotation, which is that stroke.
		/// </summary>
		private Pen GezeichneterStift()
		{
			Klick("buttonZeichnen");
			Ziehen(100, 100, 200, 150, 300, 100);
			return Gespeichert().getElementAt(Gespeichert().getSize() - 1).getPen();
		}

		[Fact]
		public void FirstStartDrawsWithTheDialogsOwnDefaults()
		{
			Pen stift = GezeichneterStift();
			// Compares ToArgb values because Color equality also compares names, and a named
			// colour never equals one built from ARGB values.
			Assert.Equal(Color.FromArgb(153, Color.Red).ToArgb(), stift.Color.ToArgb());
			Assert.Equal(3f, stift.Width);
			Assert.True(Form.glaetten());
			Assert.Equal(20, Form.getToleranz());

			DialogOptionen dialog = Oeffnen();
			Assert.Equal(3m, Element<NumericUpDown>(dialog, "numericDickeZeichnen").Value);
			Assert.Equal(stift.Color, dialog.getPenZeichnen().Color);
			Assert.Equal(stift.Width, dialog.getPenZeichnen().Width);
			dialog.Close();
		}

		[Fact]
		public void OkSavesToDefaultDatReachesTheToolsAndComesBackOnReopening()
		{
			// Colours go straight into the dialog's private ColorDialog fields, so no modal picker
			// has to be shown.
			DialogOptionen dialog = Oeffnen();
			((ColorDialog)Feld(dialog, "colorDialog1")).Color = Color.Blue;
			((ColorDialog)Feld(dialog, "colorDialog2")).Color = Color.Lime;
			Element<NumericUpDown>(dialog, "numericDickeZeichnen").Value = 5;
			// The asserts below expect index 3 to give the drawing pen alpha 204 and index 0 to
			// give the highlighter alpha 51.
			Element<ComboBox>(dialog, "comboBoxZeichnenTransparenz").SelectedIndex = 3;
			Element<ComboBox>(dialog, "comboBoxTextmarkerTransparenz").SelectedIndex = 0;
			Element<CheckBox>(dialog, "checkBoxGlaettung").Checked = false;
			Element<Button>(dialog, "buttonOK").PerformClick();
			dialog.Close();
			// The relative path resolves in the temporary working directory, so the file can only
			// come from this OK.
			Assert.True(File.Exists("default.dat"));

			Pen stift = GezeichneterStift();
			Assert.Equal(Color.FromArgb(204, Color.Blue).ToArgb(), stift.Color.ToArgb());
			Assert.Equal(5f, stift.Width);
			Assert.False(Form.glaetten());

			// A fresh DateiSchnittstelle instead of the window's, so this part checks that the
			// saved settings are read back.
			DialogOptionen wieder = new DialogOptionen(new DateiSchnittstelle(), Form);
			Assert.Equal(stift.Color.ToArgb(), wieder.getPenZeichnen().Color.ToArgb());
			Assert.Equal(5f, wieder.getPenZeichnen().Width);
			Assert.Equal(Color.FromArgb(51, Color.Lime).ToArgb(), wieder.getPenTextmarker().Color.ToArgb());
			Assert.Equal(3, Element<ComboBox>(wieder, "comboBoxZeichnenTransparenz").SelectedIndex);
			Assert.False(Element<CheckBox>(wieder, "checkBoxGlaettung").Checked);
			// The text box pen was not touched and is expected to keep its red default with alpha
			// 153.
			Assert.Equal(Color.FromArgb(153, Color.Red).ToArgb(), wieder.getPenTextBox().Color.ToArgb());
			wieder.Dispose();
		}

		[Fact]
		public void CancelChangesNothingAndClosingRedrawsTheCanvas()
		{
			Pen vorher = GezeichneterStift();
			DialogOptionen dialog = Oeffnen();
			((ColorDialog)Feld(dialog, "colorDialog1")).Color = Color.Blue;
			Element<ComboBox>(dialog, "comboBoxZeichnenTransparenz").SelectedIndex = 4;
			// The canvas is wiped white before closing. The drawn pixel expected at (200,150), a
			// point of the earlier stroke, can then only come from a repaint caused by closing.
			using (Graphics graphics = Control<Panel>("panelResult").CreateGraphics())
				graphics.Clear(Color.White);
			dialog.Close();
			Warten();

			Assert.NotEqual(Color.White.ToArgb(), Pixel(200, 150).ToArgb());
			Assert.False(File.Exists("default.dat"));
			// A new stroke must still use the earlier colour, because the dialog changes were
			// never confirmed.
			Assert.Equal(vorher.Color, GezeichneterStift().Color);
		}
	}
}
