/*
 * Runs the presenter window: tool buttons carry a tool name in their Tag, and the canvas passes
 * its mouse events to the current Tool. An Annotation returned by mouseUp or by the text box's OK
 * goes through speichern into the laser list or the main list, and a fresh tool replaces the used
 * one. Paint shows tempScreen, which neuZeichnen rebuilds from the main list. A recording runs
 * folieStarten and folieBeenden for each slide, feeding pictures, sound and annotations to
 * XmlSchnittstelle until Stopp saves it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using java.util;

namespace eLearning
{
	/**
	* public class WebPresenter
	* the main window: the canvas, the tools, the options and the recording of a lecture
	*/
	public class WebPresenter : System.Windows.Forms.Form
	{
		private Panel panelResult;
		private Panel panelText;
		private RichTextBox richTextBox;
		private Button buttonText;
		private Button buttonUndo;
		private Button buttonAufnahme;
		private Button buttonFolie;
		private Button buttonStopp;
		private TextBox textBoxUrl;

		/// <summary>
		/// Field initializers run before the constructor body, so the default values are already
		/// loaded from the file when setzeWerte asks for them.
		/// </summary>
		private DateiSchnittstelle dateiSchnittstelle = new DateiSchnittstelle();
		private Pen penZeichnen;
		private Pen penTextmarker;
		private Pen penTextbox;
		private Font fontTextbox;
		private Color farbeText;
		private bool umranden;
		private bool ausfuellen;
		private bool glaettung;
		private int toleranz;

		//the picture the canvas repaints from
		private Image tempScreen;
		//the active tool, made anew after each finished annotation
		private Tool tool;
		/// <summary>
		/// Names the active tool as in the switch of neuesWerkzeug; the start value falls to its
		/// default branch, a ToolBearbeiten.
		/// </summary>
		private String werkzeug = "Bearbeiten";
		/// <summary>
		/// True only between a MouseDown on the canvas and the next MouseUp, so moves and releases
		/// without a press on the canvas are ignored.
		/// </summary>
		private bool maustaste;
		//the last line, kept for undoing its straightening
		private ToolZeichnen letzteLinie;
		/// <summary>
		/// The annotation that buttonUndo_Click looks up by reference in annotationen and replaces
		/// with what letzteLinie.restoreAnnotation returns.
		/// </summary>
		private Annotation begradigt;

		//the annotations of the current slide
		private Annotationen laserAnnotationen = new Annotationen();
		/// <summary>
		/// neuZeichnen redraws only this list, so laser pointer marks are not drawn again after a
		/// redraw.
		/// </summary>
		private Annotationen annotationen = new Annotationen();

		//recording
		private XmlSchnittstelle xmlSchnittstelle;
		private SoundSchnittstelle soundSchnittstelle;
		private String ordner;
		private String folienId;
		private DateTime folienStart;

		public WebPresenter()
		{
			// InitializeComponent must come first: setzeWerte ends by building a tool, and for a
			// text box neuesWerkzeug needs panelText.
			InitializeComponent();
			setzeWerte();
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new WebPresenter());
		}

		private void InitializeComponent()
		{
			FlowLayoutPanel leiste = new FlowLayoutPanel();
			leiste.Dock = DockStyle.Top;
			leiste.AutoSize = true;
			leiste.Controls.Add(werkzeugButton("buttonZeichnen", "Zeichnen", "Linie"));
			leiste.Controls.Add(werkzeugButton("buttonTextmarker", "Textmarker", "Textmarker"));
			leiste.Controls.Add(werkzeugButton("buttonTextbox", "Textbox", "Textbox"));
			leiste.Controls.Add(werkzeugButton("buttonRechteck", "Rechteck", "Rechteck"));
			leiste.Controls.Add(werkzeugButton("buttonLaserpointer", "Laserpointer", "Laserpointer"));
			leiste.Controls.Add(werkzeugButton("buttonLoeschen", "Löschen", "Loeschen"));
			leiste.Controls.Add(werkzeugButton("buttonBearbeiten", "Bearbeiten", "Bearbeiten"));
			leiste.Controls.Add(button("buttonOptionen", "Optionen", new EventHandler(buttonOptionen_Click)));
			textBoxUrl = new TextBox();
			textBoxUrl.Name = "textBoxUrl";
			textBoxUrl.Width = 160;
			leiste.Controls.Add(textBoxUrl);
			buttonAufnahme = button("buttonAufnahme", "Aufnahme", new EventHandler(buttonAufnahme_Click));
			buttonFolie = button("buttonFolie", "Nächste Folie", new EventHandler(buttonFolie_Click));
			buttonStopp = button("buttonStopp", "Stopp", new EventHandler(buttonStopp_Click));
			buttonFolie.Enabled = buttonStopp.Enabled = false;
			leiste.Controls.AddRange(new Control[] {buttonAufnahme, buttonFolie, buttonStopp});
			buttonUndo = button("buttonUndo", "Rückgängig", new EventHandler(buttonUndo_Click));
			buttonUndo.Visible = false;
			leiste.Controls.Add(buttonUndo);

			richTextBox = new RichTextBox();
			richTextBox.Dock = DockStyle.Fill;
			buttonText = button("buttonText", "OK", new EventHandler(buttonText_Click));
			buttonText.Dock = DockStyle.Bottom;
			panelText = new Panel();
			panelText.Name = "panelText";
			panelText.Size = new Size(200, 100);
			panelText.BorderStyle = BorderStyle.FixedSingle;
			panelText.Visible = false;
			panelText.Controls.Add(richTextBox);
			panelText.Controls.Add(buttonText);

			panelResult = new Panel();
			panelResult.Name = "panelResult";
			panelResult.Dock = DockStyle.Fill;
			panelResult.BackColor = Color.White;
			panelResult.Controls.Add(panelText);
			panelResult.Paint += new PaintEventHandler(panelResult_Paint);
			panelResult.MouseDown += new MouseEventHandler(panelResult_MouseDown);
			panelResult.MouseMove += new MouseEventHandler(panelResult_MouseMove);
			panelResult.MouseUp += new MouseEventHandler(panelResult_MouseUp);

			this.ClientSize = new Size(1100, 700);
			this.Controls.Add(panelResult);
			this.Controls.Add(leiste);
			this.Name = "WebPresenter";
			this.Text = "WebPresenter";
		}

		private Button button(String name, String text, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			return button;
		}

		private Button werkzeugButton(String name, String text, String werkzeug)
		{
			Button button = this.button(name, text, new EventHandler(werkzeug_Click));
			button.Tag = werkzeug;
			return button;
		}

		//================================================================================
		//members the tools, the dialogs and the interfaces call
		//================================================================================

		/**
		* the canvas as it shows now
		*/
		public virtual Image getScreenshot()
		{
			// Copies the screen pixels over the panel, so the picture holds whatever shows there,
			// including strokes drawn straight on the panel and not yet in tempScreen.
			Bitmap bild = new Bitmap(panelResult.Width, panelResult.Height);
			using (Graphics graphics = Graphics.FromImage(bild))
				graphics.CopyFromScreen(panelResult.PointToScreen(Point.Empty), Point.Empty, panelResult.Size);
			return bild;
		}

		public virtual void setTempScreen(Image image)
		{
			tempScreen = image;
		}

		public virtual RichTextBox getRichTextBox()
		{
			return richTextBox;
		}

		public virtual void panelResult_setCursor(Cursor cursor)
		{
			panelResult.Cursor = cursor;
		}

		public virtual bool glaetten()
		{
			return glaettung;
		}

		public virtual int getToleranz()
		{
			return toleranz;
		}

		public virtual void setUndoVisible(bool visible)
		{
			buttonUndo.Visible = visible;
		}

		public virtual String getYearMonthDay()
		{
			return DateTime.Now.ToString("yyyyMMdd");
		}

		/**
		* takes the saved default values; without ./default.dat those of the options dialog
		*/
		public virtual void setzeWerte()
		{
			StandardWerte werte = dateiSchnittstelle.getStandardWerte();
			// The file's existence decides, not the values object; without the file, the fresh
			// StandardWerte made by DateiSchnittstelle is not read.
			if (File.Exists("./default.dat"))
			{
				penZeichnen = werte.getZeichnenPen();
				glaettung = werte.getZeichnenGlaettung();
				toleranz = werte.getZeichnenToleranz();
				penTextmarker = werte.getTextmarkerPen();
				penTextbox = werte.getTextboxPen();
				fontTextbox = werte.getTextboxFont();
				farbeText = werte.getTextboxTextColor();
				umranden = werte.getTextboxSprechblaseUmranden();
				ausfuellen = werte.getTextboxSprechblaseAusfuellen();
			}
			else
			{
				// red line 3 px, yellow marker, red framed box, all at 40 % transparency (alpha 153)
				penZeichnen = new Pen(Color.FromArgb(153, Color.Red), 3);
				glaettung = true;
				toleranz = 20;
				penTextmarker = new Pen(Color.FromArgb(153, Color.Yellow), 153);
				penTextbox = new Pen(Color.FromArgb(153, Color.Red), 3);
				fontTextbox = new FontDialog().Font;
				farbeText = Color.Black;
				umranden = true;
				ausfuellen = false;
			}
			// A new tool is made so that it gets the pens and font just set.
			tool = neuesWerkzeug(werkzeug);
		}

		/**
		* draws every stored annotation again through the tool of its type
		* @param leeren true: on the clean canvas, false: over what the canvas shows
		*/
		public virtual void neuZeichnen(bool leeren)
		{
			// Draws on a copy, never on tempScreen itself; with leeren false it starts from the
			// picture now shown, and with leeren true or no picture yet it starts from a new
			// bitmap.
			Bitmap bild = leeren || tempScreen == null ? new Bitmap(panelResult.Width, panelResult.Height) : new Bitmap(tempScreen);
			// One tool per type name, made with the current pens: three stored lines share one
			// ToolZeichnen.
			Dictionary<String, Tool> werkzeuge = new Dictionary<String, Tool>();
			using (Graphics graphics = Graphics.FromImage(bild))
			{
				if (leeren)
					graphics.Clear(panelResult.BackColor);
				for (int i = 0; i < annotationen.getSize(); i++)
				{
					Annotation annotation = annotationen.getElementAt(i);
					if (!werkzeuge.ContainsKey(annotation.getType()))
						werkzeuge[annotation.getType()] = neuesWerkzeug(annotation.getType());
					// A text box tool is set to the pen, font, brush colour and annotation of each
					// stored box before drawing, so every box keeps its own look.
					ToolTextbox textbox = werkzeuge[annotation.getType()] as ToolTextbox;
					if (textbox != null)
					{
						textbox.setPen(annotation.getPen());
						textbox.setFont(annotation.getFont());
						textbox.setBrush(annotation.getBrush().Color);
						textbox.setAnnotation(annotation);
					}
					werkzeuge[annotation.getType()].neuZeichnen(graphics, annotation);
				}
			}
			setTempScreen(bild);
			panelResult.Refresh();
		}

		//================================================================================
		//tools and canvas
		//================================================================================

		private Tool neuesWerkzeug(String name)
		{
			// The names match the button Tags and the annotation types; Linie and Rechteck both
			// draw with penZeichnen, and any other name gives ToolBearbeiten.
			switch (name)
			{
				case "Linie":
					return new ToolZeichnen(this, penZeichnen);
				case "Textmarker":
					return new ToolTextmarker(this, penTextmarker);
				case "Textbox":
					ToolTextbox textbox = new ToolTextbox(this, penTextbox, fontTextbox, farbeText);
					textbox.setPanel(panelText);
					return textbox;
				case "Rechteck":
					return new ToolRechteck(this, penZeichnen);
				case "Laserpointer":
					return new ToolLaserpointer();
				case "Loeschen":
					return new ToolLoeschen();
				default:
					return new ToolBearbeiten();
			}
		}

		private void werkzeug_Click(object sender, EventArgs e)
		{
			werkzeug = (String)((Button)sender).Tag;
			// A text entry that is still open gets hidden; its tool is replaced below, so its text
			// is never stored.
			panelText.Visible = false;
			if (werkzeug == "Loeschen")
				loeschen();
			tool = neuesWerkzeug(werkzeug);
		}

		/**
		* wipes the annotations of the current slide and the canvas
		*/
		private void loeschen()
		{
			annotationen.clear();
			laserAnnotationen.clear();
			setUndoVisible(false);
			neuZeichnen(true);
		}

		private void speichern(Annotation annotation)
		{
			if (annotation.getType() == "Laserpointer")
				laserAnnotationen.addAnnotation(annotation);
			else
				annotationen.addAnnotation(annotation);
			// tool is still the one that made this annotation, because it is replaced only at the
			// end, so only lines become undoable.
			if (tool is ToolZeichnen)
			{
				letzteLinie = (ToolZeichnen)tool;
				begradigt = annotation;
				// a straightened line is drawn but not yet in the temp screen
				setTempScreen(getScreenshot());
			}
			tool = neuesWerkzeug(werkzeug);
		}

		private void panelResult_Paint(object sender, PaintEventArgs e)
		{
			if (tempScreen != null)
				e.Graphics.DrawImage(tempScreen, 0, 0);
		}

		private void panelResult_MouseDown(object sender, MouseEventArgs e)
		{
			maustaste = true;
			// Any new press hides Undo, so Undo only applies to the line stored last.
			setUndoVisible(false);
			tool.mouseDown(panelResult.CreateGraphics(), e);
		}

		private void panelResult_MouseMove(object sender, MouseEventArgs e)
		{
			if (maustaste)
				tool.mouseMove(e);
		}

		private void panelResult_MouseUp(object sender, MouseEventArgs e)
		{
			if (!maustaste)
				return;
			maustaste = false;
			Annotation annotation = tool.mouseUp(e);
			if (annotation != null)
				speichern(annotation);
		}

		private void buttonText_Click(object sender, EventArgs e)
		{
			// The cast needs the active tool to be a ToolTextbox; setText gets umranden and
			// ausfuellen, and the annotation it returns is stored like one from mouseUp.
			speichern(((ToolTextbox)tool).setText(panelResult.CreateGraphics(), umranden, ausfuellen));
		}

		private void buttonUndo_Click(object sender, EventArgs e)
		{
			// begradigt is found by reference; redrawing from a clean canvas removes the
			// straightened line from the picture.
			annotationen.replaceAnnotation(begradigt, letzteLinie.restoreAnnotation());
			setUndoVisible(false);
			neuZeichnen(true);
		}

		private void buttonOptionen_Click(object sender, EventArgs e)
		{
			using (DialogOptionen dialog = new DialogOptionen(dateiSchnittstelle, this))
				dialog.ShowDialog(this);
		}

		//================================================================================
		//recording
		//================================================================================

		private void buttonAufnahme_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = Directory.GetCurrentDirectory();
			// Cancelling either the folder dialog or the metadata dialog starts no recording.
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			Metadaten meta = metadatenEingeben();
			if (meta != null)
				aufnahmeStarten(dialog.SelectedPath, meta);
		}

		private Metadaten metadatenEingeben()
		{
			Form dialog = new Form();
			dialog.Text = "Metadaten";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ClientSize = new Size(380, 200);
			String[] namen = {"Sprecher", "Firma", "E-Mail", "Ort", "Datum"};
			TextBox[] felder = new TextBox[namen.Length];
			for (int i = 0; i < namen.Length; i++)
			{
				Label label = new Label();
				label.Text = namen[i];
				label.Location = new Point(10, 13 + i * 30);
				label.Width = 80;
				felder[i] = new TextBox();
				felder[i].Location = new Point(100, 10 + i * 30);
				felder[i].Width = 260;
				dialog.Controls.Add(label);
				dialog.Controls.Add(felder[i]);
			}
			felder[4].Text = DateTime.Today.ToString("dd.MM.yyyy");
			Button ok = button("buttonMetaOK", "OK", null);
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(200, 162);
			Button abbrechen = button("buttonMetaAbbrechen", "Abbrechen", null);
			abbrechen.DialogResult = DialogResult.Cancel;
			abbrechen.Location = new Point(285, 162);
			dialog.Controls.Add(ok);
			dialog.Controls.Add(abbrechen);
			dialog.AcceptButton = ok;
			dialog.CancelButton = abbrechen;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return null;
			Metadaten meta = new Metadaten();
			meta.setSpeaker(felder[0].Text);
			meta.setCompany(felder[1].Text);
			meta.setEmail(felder[2].Text);
			meta.setPresentationSite(felder[3].Text);
			meta.setPresentationDate(felder[4].Text);
			return meta;
		}

		/**
		* starts the lecture in ordner with its metadata, beginning with the first slide
		*/
		public virtual void aufnahmeStarten(String ordner, Metadaten meta)
		{
			this.ordner = ordner;
			xmlSchnittstelle = new XmlSchnittstelle(this, panelResult.Width, panelResult.Height);
			xmlSchnittstelle.setMetaData(meta);
			buttonAufnahme.Enabled = false;
			buttonFolie.Enabled = buttonStopp.Enabled = true;
			folieStarten();
		}

		private void folieStarten()
		{
			// Wiping first makes the slide's opening picture an empty canvas; the snapshot taken
			// in folieBeenden later shows the annotations.
			loeschen();
			folienStart = DateTime.Now;
			// The first 12 of the 32 hex digits of a new GUID name the slide; its picture,
			// snapshot and wave file are named after it.
			folienId = Guid.NewGuid().ToString("N").Substring(0, 12);
			getScreenshot().Save(Path.Combine(ordner, folienId + ".png"), ImageFormat.Png);
			// A new sound interface for each slide; with no capture device isNoSound is true and
			// folieBeenden writes no wave file.
			soundSchnittstelle = new SoundSchnittstelle(this);
			soundSchnittstelle.startRecording();
		}

		private void folieBeenden()
		{
			// Stays empty without sound, and the XML then has no audio element.
			String audio = "";
			if (!soundSchnittstelle.isNoSound())
			{
				audio = folienId + ".wav";
				soundSchnittstelle.stopRecording(Path.Combine(ordner, audio));
			}
			String snapshot = folienId + "_snapshot.png";
			getScreenshot().Save(Path.Combine(ordner, snapshot), ImageFormat.Png);
			Vector bilder = new Vector();
			bilder.addElement(folienId + ".png");
			bilder.addElement(snapshot);
			// Slide start and end; ten seconds between them come out as duration 10000.
			Vector zeit = new Vector();
			zeit.addElement(folienStart);
			zeit.addElement(DateTime.Now);
			// bare file names: setMedia cuts a path only at a backslash
			xmlSchnittstelle.setMedia(bilder, zeit, audio, textBoxUrl.Text, new Vector());
			xmlSchnittstelle.setAnnotationen(laserAnnotationen, annotationen);
			loeschen();
		}

		private void buttonFolie_Click(object sender, EventArgs e)
		{
			folieBeenden();
			folieStarten();
		}

		private void buttonStopp_Click(object sender, EventArgs e)
		{
			folieBeenden();
			// Writes the collected XML into the recording folder; the test reads it as today's
			// date in yyyyMMdd plus .xml.
			xmlSchnittstelle.saveToFile(ordner);
			buttonAufnahme.Enabled = true;
			buttonFolie.Enabled = buttonStopp.Enabled = false;
		}
	}
}
