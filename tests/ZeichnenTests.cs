/*
 * Drives each tool of the main window with mouse gestures and checks both the stored annotations
 * and the screen pixels. The annotations are read from the window's private annotationen and
 * laserAnnotationen fields. Straightening is central. A stroke whose points stay close to a
 * vertical or horizontal line is expected to become a two-point line, and the Undo button appears
 * so the freehand stroke can be brought back. Further tests cover the highlighter, rectangle, text
 * box, laser pointer, delete, gestures in edit mode and a full redraw after the canvas was wiped.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace eLearning.Tests
{
	public class ZeichnenTests : Fenster
	{
		/// <summary>
		/// Ignores alpha and checks only the colour channels of a screenshot pixel.
		/// </summary>
		private static bool Weiss(Color farbe)
		{
			return farbe.R == 255 && farbe.G == 255 && farbe.B == 255;
		}

		[Fact]
		public void StartOpensTheMainWindowWithABlankCanvas()
		{
			// The assembly's entry point must be WebPresenter.Main.
			Assert.Equal(typeof(WebPresenter).GetMethod("Main"), typeof(WebPresenter).Assembly.EntryPoint);
			Assert.True(Form.Visible);
			Assert.True(Weiss(Pixel(200, 200)));
			// Undo stays hidden until a stroke has been straightened.
			Assert.False(Control<Button>("buttonUndo").Visible);
		}

		[Fact]
		public void NearlyVerticalStrokeIsStraightenedAndUndoBringsTheFreehandStrokeBack()
		{
			Klick("buttonZeichnen");
			// x strays at most 15 from 100 over a run of 150 in y, within the default tolerance of
			// 20, so the test expects a vertical line from (100,100) to (100,250).
			Ziehen(100, 100, 115, 150, 85, 200, 100, 250);
			Annotation linie = Gespeichert().getElementAt(0);
			Assert.Equal(2, linie.getSize());
			Assert.Equal(new Point(100, 250), linie.getLastPoint());
			// (100,175) lies on the straight line. (115,150) was a freehand point and must now be
			// white.
			Assert.False(Weiss(Pixel(100, 175)));
			Assert.True(Weiss(Pixel(115, 150)));

			Klick("buttonUndo");
			Assert.Equal(1, Gespeichert().getSize());
			// Undo keeps one annotation but swaps it for the freehand stroke with four points,
			// drawn again through (115,150).
			Assert.Equal(4, Gespeichert().getElementAt(0).getSize());
			Assert.False(Weiss(Pixel(115, 150)));
			Assert.False(Control<Button>("buttonUndo").Visible);
		}

		/// <summary>
		/// Row one keeps y within 10 of 100, so it becomes a horizontal two-point line ending at
		/// (250,100). Row two swings 50 in both x and y, so it stays freehand with four points and
		/// no Undo button.
		/// </summary>
		[Theory]
		[InlineData(new[] {100, 100, 150, 110, 200, 90, 250, 100}, 250, 100, 2, true)]
		[InlineData(new[] {100, 100, 150, 150, 200, 120}, 200, 120, 4, false)]
		public void StrokeWithinToleranceOnlyVerticallyIsHorizontalOtherwiseFreehand(int[] punkte, int x, int y, int anzahl, bool begradigt)
		{
			Klick("buttonZeichnen");
			Ziehen(punkte);
			Annotation linie = Gespeichert().getElementAt(0);
			Assert.Equal(anzahl, linie.getSize());
			Assert.Equal(new Point(x, y), linie.getLastPoint());
			Assert.Equal(begradigt, Control<Button>("buttonUndo").Visible);
		}

		[Fact]
		public void EachStrokeIsOneAnnotationWithFreshStraightening()
		{
			Klick("buttonZeichnen");
			Ziehen(300, 100, 350, 150, 400, 120);
			// The first stroke stays freehand. The second strays only 5 in x and is straightened
			// on its own, as a separate annotation.
			Ziehen(300, 200, 305, 250, 300, 300);
			Assert.Equal(2, Gespeichert().getSize());
			Assert.Equal(2, Gespeichert().getElementAt(1).getSize());
			Assert.NotSame(Gespeichert().getElementAt(0), Gespeichert().getElementAt(1));
		}

		[Fact]
		public void HighlighterFillsATranslucentRectangle()
		{
			Klick("buttonTextmarker");
			Ziehen(300, 100, 350, 130, 400, 150);
			Assert.Equal("Textmarker", Gespeichert().getElementAt(0).getType());
			Color farbe = Pixel(350, 125);
			// A translucent yellowish fill over white is expected: red and green above 200, with
			// blue lifted by the white to between 50 and 200.
			Assert.True(farbe.R > 200 && farbe.G > 200 && farbe.B < 200 && farbe.B > 50, farbe.ToString());
			// (350,160) lies below the rectangle's bottom edge at y 150.
			Assert.True(Weiss(Pixel(350, 160)));
		}

		[Fact]
		public void RectangleIsDrawnWhereDragged()
		{
			Klick("buttonRechteck");
			// Dragged up and to the left, yet the first stored point is (300,300), the upper-left
			// corner. (300,350) is on the left edge, and (350,350) is inside, which must stay
			// unfilled.
			Ziehen(400, 400, 350, 350, 300, 300);
			Assert.Equal(new Point(300, 300), Gespeichert().getElementAt(0).getPointAt(0));
			Assert.False(Weiss(Pixel(300, 350)));
			Assert.True(Weiss(Pixel(350, 350)));

			// a click without a move: both corners at the click
			Ziehen(500, 200);
			Assert.Equal(new Point(500, 200), Gespeichert().getElementAt(1).getPointAt(0));
			Assert.Equal(new Point(500, 200), Gespeichert().getElementAt(1).getLastPoint());
		}

		[Theory]
		[InlineData("Erste Zeile\nZweite", 2)]
		[InlineData("", 0)]
		public void TextBoxIsDrawnFramedAndJoinedToItsPoint(string text, int zeilen)
		{
			Klick("buttonTextbox");
			Ziehen(100, 300, 150, 350, 200, 400);
			Panel panelText = Control<Panel>("panelText");
			Assert.True(panelText.Visible);
			// The text panel appears at the release point of the drag.
			Assert.Equal(new Point(200, 400), panelText.Location);
			Form.getRichTextBox().Text = text;
			Klick("buttonText");

			Annotation box = Gespeichert().getElementAt(0);
			// Empty text gives zero lines, and the box is still stored and framed.
			Assert.Equal(zeilen, box.getLines().Length);
			Assert.True(box.getUmrandet());
			Assert.False(panelText.Visible);
			// A mark is expected on the drag path and 8 pixels below the panel's location.
			Assert.False(Weiss(Pixel(150, 350)));
			Assert.False(Weiss(Pixel(200, 408)));
		}

		[Fact]
		public void LaserPointerShowsItsCursorWhilePressedAndRecordsEachStroke()
		{
			Klick("buttonLaserpointer");
			// The laser cursor must show only between press and release.
			Cursor vorher = Cursor.Current;
			Panel leinwand = Control<Panel>("panelResult");
			Maus(leinwand, "OnMouseDown", 500, 100);
			Assert.NotEqual(vorher, Cursor.Current);
			Maus(leinwand, "OnMouseMove", 520, 110);
			Maus(leinwand, "OnMouseUp", 540, 120);
			Assert.Equal(vorher, Cursor.Current);
			Ziehen(600, 100, 610, 100);

			Annotationen laser = Gespeichert("laserAnnotationen");
			// Each gesture is one laser annotation: the first, with three mouse events, holds
			// three points, and none of them lands in annotationen.
			Assert.Equal(2, laser.getSize());
			Assert.Equal(3, laser.getElementAt(0).getSize());
			Assert.Equal(new Point(600, 100), laser.getElementAt(1).getPointAt(0));
			Assert.Equal(0, Gespeichert().getSize());
		}

		[Fact]
		public void DeleteWipesTheSlideAndDeleteOrEditGesturesStoreNothing()
		{
			Klick("buttonZeichnen");
			Ziehen(100, 100, 200, 150, 300, 100);
			Klick("buttonLaserpointer");
			Ziehen(100, 300, 200, 300);
			Klick("buttonLoeschen");
			Assert.Equal(0, Gespeichert().getSize());
			Assert.Equal(0, Gespeichert("laserAnnotationen").getSize());
			Assert.True(Weiss(Pixel(200, 150)));

			// A drag straight after Delete and one in edit mode must both leave annotationen empty
			// and the canvas white.
			Ziehen(100, 100, 200, 200);
			Klick("buttonBearbeiten");
			Ziehen(100, 100, 200, 200);
			Assert.Equal(0, Gespeichert().getSize());
			Assert.True(Weiss(Pixel(150, 150)));
		}

		[Fact]
		public void RedrawShowsEveryMarkAgain()
		{
			Klick("buttonZeichnen");
			Ziehen(100, 100, 200, 150, 300, 100);
			Klick("buttonTextmarker");
			Ziehen(400, 100, 500, 150);
			Klick("buttonRechteck");
			Ziehen(100, 300, 200, 400);
			Klick("buttonTextbox");
			Ziehen(300, 300, 400, 400);
			Form.getRichTextBox().Text = "Text";
			Klick("buttonText");
			using (Graphics graphics = Control<Panel>("panelResult").CreateGraphics())
				graphics.Clear(Color.White);
			// Confirms the wipe, so drawn pixels afterwards can only come from neuZeichnen.
			Assert.True(Weiss(Pixel(200, 150)));

			Form.neuZeichnen(true);
			// One point per mark: the stroke, the highlighter, the rectangle's left edge, the text
			// box path, and just below the text box.
			Assert.False(Weiss(Pixel(200, 150)));
			Assert.False(Weiss(Pixel(450, 125)));
			Assert.False(Weiss(Pixel(100, 350)));
			Assert.False(Weiss(Pixel(350, 350)));
			Assert.False(Weiss(Pixel(400, 405)));
		}
	}
}
