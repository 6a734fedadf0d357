/*
 * Gives each test its own temporary working directory with laserpointer.cur copied in, opens the
 * main window at the screen origin the first time a test needs it, and lets subclasses drive it by
 * clicking buttons and replaying mouse events through reflection. The constructor changes the
 * process-wide current directory, and Dispose restores it and deletes the folder, so tests must
 * not run in parallel, which the assembly attribute enforces. Helpers read the window's private
 * fields and screenshot pixels for assertions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eLearning.Tests
{
	/// <summary>
	/// The main window, shown under Xvfb in a fresh working directory that holds laserpointer.cur,
	/// and driven as a user drives it: mouse gestures on the canvas and button clicks.
	/// </summary>
	public abstract class Fenster : IDisposable
	{
		protected readonly string ordner;
		/// <summary>
		/// Initialised before the constructor body runs, so this holds the directory from before
		/// the switch and Dispose can restore it.
		/// </summary>
		private readonly string vorher = Environment.CurrentDirectory;
		private WebPresenter form;

		protected Fenster()
		{
			ordner = Path.Combine(Path.GetTempPath(), "webpresenter-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(ordner);
			// The cursor file is taken from the folder that holds the test assembly.
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Fenster).Assembly.Location), "laserpointer.cur"), Path.Combine(ordner, "laserpointer.cur"));
			Environment.CurrentDirectory = ordner;
		}

		protected WebPresenter Form
		{
			get
			{
				if (form == null)
				{
					// Created on first access, so a test that never touches Form opens no window,
					// and Dispose checks for null.
					form = new WebPresenter();
					form.StartPosition = FormStartPosition.Manual;
					form.Location = new Point(0, 0);
					form.Show();
					Warten();
				}
				return form;
			}
		}

		/// <summary>
		/// Pumps the message loop five times with 40 ms pauses, about 200 ms in all, so paints and
		/// handlers queued by the last step run before anything is asserted.
		/// </summary>
		protected static void Warten()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(40);
			}
		}

		protected T Control<T>(string name) where T : Control
		{
			// Searches nested controls too. A wrong name throws IndexOutOfRangeException, and a
			// wrong type throws InvalidCastException.
			return (T)Form.Controls.Find(name, true)[0];
		}

		protected void Klick(string button)
		{
			Control<Button>(button).PerformClick();
			Warten();
		}

		/// <summary>Presses at the first point, moves through the others and releases at the last.</summary>
		protected void Ziehen(params int[] xy)
		{
			Panel leinwand = Control<Panel>("panelResult");
			Maus(leinwand, "OnMouseDown", xy[0], xy[1]);
			// xy holds x,y pairs. For (100,100,200,150,300,100): press at (100,100), move to
			// (200,150) and (300,100), release at (300,100). Two numbers give a press and release
			// at one point with no move.
			for (int i = 2; i < xy.Length; i += 2)
				Maus(leinwand, "OnMouseMove", xy[i], xy[i + 1]);
			Maus(leinwand, "OnMouseUp", xy[xy.Length - 2], xy[xy.Length - 1]);
			Warten();
		}

		protected static void Maus(Control control, string ereignis, int x, int y)
		{
			// Invokes the protected OnMouse* method declared on Control, so the control's own
			// handlers run without real input. The event always uses the left button, one click
			// and a wheel delta of 0.
			typeof(Control).GetMethod(ereignis, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		protected Color Pixel(int x, int y)
		{
			return ((Bitmap)Form.getScreenshot()).GetPixel(x, y);
		}

		protected static object Feld(object objekt, string name)
		{
			// Finds only non-public instance fields declared on the runtime type itself, not
			// private fields of its base classes.
			return objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);
		}

		protected Annotationen Gespeichert(string name = "annotationen")
		{
			return (Annotationen)Feld(Form, name);
		}

		public virtual void Dispose()
		{
			if (form != null)
				form.Dispose();
			// The directory is switched back first, so the folder is no longer the current
			// directory when it is deleted with all its contents.
			Environment.CurrentDirectory = vorher;
			Directory.Delete(ordner, true);
		}
	}
}
