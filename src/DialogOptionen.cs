/*
 * Lets the user edit the default pens, colours, transparency, font and smoothing for drawing,
 * highlighting and text boxes, with a live preview on three panels. The constructor fills the
 * controls from the DateiSchnittstelle's StandardWerte when ./default.dat exists, and otherwise
 * from the designer defaults. Most control handlers rebuild the affected pen from its colour
 * dialog, transparency combo and thickness spinner, redraw that preview and mark the dialog dirty,
 * which enables the apply button. Apply and OK both copy the current state back into
 * StandardWerte, write it to file and ask the WebPresenter to take the values over. Closing the
 * dialog asks the WebPresenter to redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace eLearning
{
	/// <summary>
	/// Dialog für die Standardeinstellungen von Zeichnen, Textmarker und Textbox.
	/// </summary>
	public class DialogOptionen : System.Windows.Forms.Form
	{
		/// <summary>
		/// Written only through set_isDirty, which also sets the apply button's Enabled state to
		/// the same value.
		/// </summary>
		bool isDirty=false;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Current drawing pen: its alpha comes from the transparency combo and its width from
		/// numericDickeZeichnen. The preview draws with it and save stores it.
		/// </summary>
		private Pen penZeichnen;
		private System.Windows.Forms.Button buttonUebernehmen;
		private System.Windows.Forms.ColorDialog colorDialog1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Current text box pen, built like penZeichnen from colorDialog3, the text box combo and
		/// numericDickeTextBox; used for the pointer line, border and fill of the preview.
		/// </summary>
		private Pen penTextBox;
		private FontDialog fontDialog1;
		/// <summary>
		/// Mirrors checkBoxUmranden so vorschauTextBox knows whether to draw the border.
		/// </summary>
		private bool textBoxRahmen;
		/// <summary>
		/// Text box font used by the preview, returned by getFontTextBox and saved; the text colour
		/// is kept separately in fontDialog1.Color.
		/// </summary>
		private Font font;
		private DateiSchnittstelle dateiSchnittstelle=null;
		private WebPresenter form;
		private System.Windows.Forms.Panel panelForm;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageZeichnen;
		private System.Windows.Forms.TabPage tabPageTextmarker;
		private System.Windows.Forms.TabPage tabPageTextBox;
		private System.Windows.Forms.Panel panelZeichnen;
		private System.Windows.Forms.Panel panelTextmarker;
		private System.Windows.Forms.Panel panelTextBox;
		private System.Windows.Forms.GroupBox groupBoxZeichnen3;
		private System.Windows.Forms.GroupBox groupBoxZeichnen2;
		private System.Windows.Forms.GroupBox groupBoxZeichnen1;
		private System.Windows.Forms.GroupBox groupBoxTextmarker2;
		private System.Windows.Forms.GroupBox groupBoxTextmarker1;
		private System.Windows.Forms.GroupBox groupBoxTextBox3;
		private System.Windows.Forms.GroupBox groupBoxTextBox2;
		private System.Windows.Forms.GroupBox groupBoxTextBox1;
		private System.Windows.Forms.Button buttonZeichnen;
		private System.Windows.Forms.Label labelZeichnen1;
		private System.Windows.Forms.Label labelZeichnen2;
		private System.Windows.Forms.Label labelZeichnen4;
		private System.Windows.Forms.Label labelZeichnen5;
		private System.Windows.Forms.Label labelZeichnen6;
		private System.Windows.Forms.Label labelZeichnen7;
		private System.Windows.Forms.Button buttonTextmarker;
		private System.Windows.Forms.Label labelTextmarker1;
		private System.Windows.Forms.Label labelTextmarker2;
		private System.Windows.Forms.Button buttonTextBox2;
		private System.Windows.Forms.Button buttonTextBox1;
		private System.Windows.Forms.Label labelTextBox1;
		private System.Windows.Forms.Label labelTextBox2;
		private System.Windows.Forms.Label labelTextBox4;
		private System.Windows.Forms.Label labelTextBox5;
		private System.Windows.Forms.Label labelTextBox6;
		private System.Windows.Forms.NumericUpDown numericDickeZeichnen;
		private System.Windows.Forms.NumericUpDown numericToleranz;
		private System.Windows.Forms.CheckBox checkBoxGlaettung;
		private System.Windows.Forms.NumericUpDown numericDickeTextBox;
		private System.Windows.Forms.CheckBox checkBoxUmranden;
		/// <summary>
		/// Created once in the constructor from the preview panels and disposed in Dispose; all
		/// preview drawing goes through these rather than through the Paint event's Graphics.
		/// </summary>
		private Graphics graphicsZeichnen;
		private Graphics graphicsTextmarker;
		private Graphics graphicsTextBox;
		private System.Windows.Forms.CheckBox checkBoxAusfuellen;
		private System.Windows.Forms.ComboBox comboBoxTextmarkerTransparenz;
		private System.Windows.Forms.ComboBox comboBoxZeichnenTransparenz;
		private System.Windows.Forms.ComboBox comboBoxTextboxTransparenz;
		/// <summary>
		/// Mirrors checkBoxAusfuellen so vorschauTextBox knows whether to fill the box; false
		/// unless loaded as true.
		/// </summary>
		private bool textBoxFill;
		private System.Windows.Forms.CheckBox checkBoxTextmarkerFarbauswahl;
		private System.Windows.Forms.ColorDialog colorDialog2;
		/// <summary>
		/// Current highlighter pen; the preview uses only its brush.
		/// </summary>
		private Pen penTextmarker;
		private System.Windows.Forms.ColorDialog colorDialog3;
		private System.Windows.Forms.CheckBox checkBoxZeichnenFarbauswahl;
		private System.Windows.Forms.CheckBox checkBoxTextboxFarbauswahl;

				
		public DialogOptionen(DateiSchnittstelle dateiSchnittstelle, WebPresenter form)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.form=form;
			this.dateiSchnittstelle=dateiSchnittstelle;

			// Must follow InitializeComponent, because the panels exist only after it, and must
			// come before the control assignments below, because those fire handlers that draw
			// previews.
			graphicsZeichnen = panelZeichnen.CreateGraphics();
			graphicsTextmarker = panelTextmarker.CreateGraphics();
			graphicsTextBox = panelTextBox.CreateGraphics();	
						
			StandardWerte standardWerte=this.dateiSchnittstelle.getStandardWerte();

			// The loaded branch is chosen only by whether this file exists in the working
			// directory; the values themselves are read from standardWerte.
			if(System.IO.File.Exists("./default.dat") == true)
			{
				// Each Checked or Value assignment here fires its change handler, which marks the
				// dialog dirty; the apply button is disabled again at the end of the constructor.
				this.checkBoxGlaettung.Checked = standardWerte.getZeichnenGlaettung();
				this.numericToleranz.Value = standardWerte.getZeichnenToleranz();								

				this.penZeichnen=standardWerte.getZeichnenPen();
				this.checkBoxZeichnenFarbauswahl.Checked = standardWerte.getZeichnenFarbauswahl();

				penTextmarker=standardWerte.getTextmarkerPen();
				this.checkBoxTextmarkerFarbauswahl.Checked = standardWerte.getTextmarkerFarbauswahl();

				// font and penTextBox are assigned before the text box checkboxes, because those
				// checkboxes' handlers redraw the preview, which measures text with font and draws
				// with penTextBox.
				font=standardWerte.getTextboxFont();

				penTextBox=standardWerte.getTextboxPen();

				checkBoxAusfuellen.Checked = standardWerte.getTextboxSprechblaseAusfuellen();
				textBoxFill=checkBoxAusfuellen.Checked;
				checkBoxUmranden.Checked = standardWerte.getTextboxSprechblaseUmranden();
				textBoxRahmen=checkBoxUmranden.Checked;

				// Setting SelectedIndex fires the matching SelectedIndexChanged handler. That
				// handler rebuilds the pen from the colour dialog and thickness, so both are set
				// from the loaded pens first and the saved colour and width are kept.
				this.colorDialog1.Color = penZeichnen.Color;
				this.colorDialog2.Color = penTextmarker.Color;
				this.colorDialog3.Color = penTextBox.Color;
				// Widths are rounded to whole numbers because both spinners hold integers from 1
				// to 10.
				numericDickeTextBox.Text = ""+java.lang.Math.round(standardWerte.getTextboxPen().Width);
				numericDickeZeichnen.Text = ""+java.lang.Math.round(standardWerte.getZeichnenPen().Width);
				// Inverts the alpha formula of the pen getters: a stored alpha of 153 gives
				// 153/50-1 = 2, and 51, 102, 204 and 255 give 0, 1, 3 and 4.
				this.comboBoxZeichnenTransparenz.SelectedIndex = (standardWerte.getZeichnenTransparenz()/50)-1;
				this.comboBoxTextmarkerTransparenz.SelectedIndex = (standardWerte.getTextmarkerTransparenz()/50)-1;
				this.comboBoxTextboxTransparenz.SelectedIndex = (standardWerte.getTextboxTransparenz()/50)-1;

				// The text colour lives in the font dialog, and the preview and save read it back
				// from there.
				this.fontDialog1.Color = standardWerte.getTextboxTextColor();
				this.fontDialog1.Font = standardWerte.getTextboxFont();

				this.checkBoxTextboxFarbauswahl.Checked = standardWerte.getTextboxFarbauswahl();
			}
			else
			{				
				// SelectedIndex is still -1 here, so these pens get alpha 0. The SelectedIndex
				// assignments below fire the handlers that rebuild them with index 2, which gives
				// alpha 3*255/5 = 153.
				penZeichnen=this.getPenZeichnen();
				penTextmarker=this.getPenTextmarker();
				penTextBox=this.getPenTextBox();
				// Assigned before the text box combo, whose handler measures the preview text with
				// this font.
				font=this.fontDialog1.Font;		
				comboBoxTextmarkerTransparenz.SelectedIndex = 2;
				comboBoxZeichnenTransparenz.SelectedIndex = 2;
				comboBoxTextboxTransparenz.SelectedIndex = 2;
				// Matches the designer default of checkBoxUmranden, which starts checked;
				// textBoxFill stays false like its unchecked box.
				textBoxRahmen=true;
			}
			

			// Undoes the enabling done by the handlers that the assignments above fired, so a
			// freshly opened dialog offers nothing to apply.
			buttonUebernehmen.Enabled = false;							
		} //Konstruktor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The preview Graphics objects are released only on an explicit dispose, not on the
			// finalizer path.
			if( disposing )
			{
				graphicsZeichnen.Dispose();
				graphicsTextmarker.Dispose();
				graphicsTextBox.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.panelForm = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonUebernehmen = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageZeichnen = new System.Windows.Forms.TabPage();
			this.groupBoxZeichnen3 = new System.Windows.Forms.GroupBox();
			this.panelZeichnen = new System.Windows.Forms.Panel();
			this.groupBoxZeichnen2 = new System.Windows.Forms.GroupBox();
			this.labelZeichnen7 = new System.Windows.Forms.Label();
			this.numericToleranz = new System.Windows.Forms.NumericUpDown();
			this.labelZeichnen6 = new System.Windows.Forms.Label();
			this.checkBoxGlaettung = new System.Windows.Forms.CheckBox();
			this.groupBoxZeichnen1 = new System.Windows.Forms.GroupBox();
			this.checkBoxZeichnenFarbauswahl = new System.Windows.Forms.CheckBox();
			this.comboBoxZeichnenTransparenz = new System.Windows.Forms.ComboBox();
			this.numericDickeZeichnen = new System.Windows.Forms.NumericUpDown();
			this.labelZeichnen2 = new System.Windows.Forms.Label();
			this.labelZeichnen5 = new System.Windows.Forms.Label();
			this.buttonZeichnen = new System.Windows.Forms.Button();
			this.labelZeichnen4 = new System.Windows.Forms.Label();
			this.labelZeichnen1 = new System.Windows.Forms.Label();
			this.tabPageTextmarker = new System.Windows.Forms.TabPage();
			this.groupBoxTextmarker2 = new System.Windows.Forms.GroupBox();
			this.panelTextmarker = new System.Windows.Forms.Panel();
			this.groupBoxTextmarker1 = new System.Windows.Forms.GroupBox();
			this.checkBoxTextmarkerFarbauswahl = new System.Windows.Forms.CheckBox();
			this.comboBoxTextmarkerTransparenz = new System.Windows.Forms.ComboBox();
			this.labelTextmarker2 = new System.Windows.Forms.Label();
			this.buttonTextmarker = new System.Windows.Forms.Button();
			this.labelTextmarker1 = new System.Windows.Forms.Label();
			this.tabPageTextBox = new System.Windows.Forms.TabPage();
			this.groupBoxTextBox3 = new System.Windows.Forms.GroupBox();
			this.panelTextBox = new System.Windows.Forms.Panel();
			this.groupBoxTextBox2 = new System.Windows.Forms.GroupBox();
			this.buttonTextBox2 = new System.Windows.Forms.Button();
			this.labelTextBox6 = new System.Windows.Forms.Label();
			this.groupBoxTextBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxTextboxFarbauswahl = new System.Windows.Forms.CheckBox();
			this.comboBoxTextboxTransparenz = new System.Windows.Forms.ComboBox();
			this.checkBoxAusfuellen = new System.Windows.Forms.CheckBox();
			this.numericDickeTextBox = new System.Windows.Forms.NumericUpDown();
			this.labelTextBox2 = new System.Windows.Forms.Label();
			this.labelTextBox5 = new System.Windows.Forms.Label();
			this.buttonTextBox1 = new System.Windows.Forms.Button();
			this.labelTextBox4 = new System.Windows.Forms.Label();
			this.labelTextBox1 = new System.Windows.Forms.Label();
			this.checkBoxUmranden = new System.Windows.Forms.CheckBox();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog2 = new System.Windows.Forms.ColorDialog();
			this.colorDialog3 = new System.Windows.Forms.ColorDialog();
			this.panelForm.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageZeichnen.SuspendLayout();
			this.groupBoxZeichnen3.SuspendLayout();
			this.groupBoxZeichnen2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericToleranz)).BeginInit();
			this.groupBoxZeichnen1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDickeZeichnen)).BeginInit();
			this.tabPageTextmarker.SuspendLayout();
			this.groupBoxTextmarker2.SuspendLayout();
			this.groupBoxTextmarker1.SuspendLayout();
			this.tabPageTextBox.SuspendLayout();
			this.groupBoxTextBox3.SuspendLayout();
			this.groupBoxTextBox2.SuspendLayout();
			this.groupBoxTextBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDickeTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelForm
			// 
			this.panelForm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelForm.Controls.Add(this.buttonCancel);
			this.panelForm.Controls.Add(this.buttonUebernehmen);
			this.panelForm.Controls.Add(this.buttonOK);
			this.panelForm.Controls.Add(this.tabControl);
			this.panelForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelForm.Location = new System.Drawing.Point(0, 0);
			this.panelForm.Name = "panelForm";
			this.panelForm.Size = new System.Drawing.Size(520, 437);
			this.panelForm.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(432, 400);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Abbrechen";
			// 
			// buttonUebernehmen
			// 
			this.buttonUebernehmen.Enabled = false;
			this.buttonUebernehmen.Location = new System.Drawing.Point(328, 400);
			this.buttonUebernehmen.Name = "buttonUebernehmen";
			this.buttonUebernehmen.Size = new System.Drawing.Size(88, 24);
			this.buttonUebernehmen.TabIndex = 2;
			this.buttonUebernehmen.Text = "&Übernehmen";
			this.buttonUebernehmen.Click += new System.EventHandler(this.buttonUebernehmen_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(240, 400);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageZeichnen);
			this.tabControl.Controls.Add(this.tabPageTextmarker);
			this.tabControl.Controls.Add(this.tabPageTextBox);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(516, 384);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageZeichnen
			// 
			this.tabPageZeichnen.Controls.Add(this.groupBoxZeichnen3);
			this.tabPageZeichnen.Controls.Add(this.groupBoxZeichnen2);
			this.tabPageZeichnen.Controls.Add(this.groupBoxZeichnen1);
			this.tabPageZeichnen.Location = new System.Drawing.Point(4, 22);
			this.tabPageZeichnen.Name = "tabPageZeichnen";
			this.tabPageZeichnen.Size = new System.Drawing.Size(508, 358);
			this.tabPageZeichnen.TabIndex = 1;
			this.tabPageZeichnen.Text = "Zeichnen";
			// 
			// groupBoxZeichnen3
			// 
			this.groupBoxZeichnen3.Controls.Add(this.panelZeichnen);
			this.groupBoxZeichnen3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxZeichnen3.Location = new System.Drawing.Point(0, 224);
			this.groupBoxZeichnen3.Name = "groupBoxZeichnen3";
			this.groupBoxZeichnen3.Size = new System.Drawing.Size(508, 134);
			this.groupBoxZeichnen3.TabIndex = 4;
			this.groupBoxZeichnen3.TabStop = false;
			this.groupBoxZeichnen3.Text = "Vorschau";
			// 
			// panelZeichnen
			// 
			this.panelZeichnen.BackColor = System.Drawing.Color.White;
			this.panelZeichnen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelZeichnen.Location = new System.Drawing.Point(3, 16);
			this.panelZeichnen.Name = "panelZeichnen";
			this.panelZeichnen.Size = new System.Drawing.Size(502, 115);
			this.panelZeichnen.TabIndex = 0;
			this.panelZeichnen.Paint += new System.Windows.Forms.PaintEventHandler(this.panelZeichnen_Paint);
			// 
			// groupBoxZeichnen2
			// 
			this.groupBoxZeichnen2.Controls.Add(this.labelZeichnen7);
			this.groupBoxZeichnen2.Controls.Add(this.numericToleranz);
			this.groupBoxZeichnen2.Controls.Add(this.labelZeichnen6);
			this.groupBoxZeichnen2.Controls.Add(this.checkBoxGlaettung);
			this.groupBoxZeichnen2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxZeichnen2.Location = new System.Drawing.Point(0, 136);
			this.groupBoxZeichnen2.Name = "groupBoxZeichnen2";
			this.groupBoxZeichnen2.Size = new System.Drawing.Size(508, 88);
			this.groupBoxZeichnen2.TabIndex = 3;
			this.groupBoxZeichnen2.TabStop = false;
			this.groupBoxZeichnen2.Text = "Autoglättung";
			// 
			// labelZeichnen7
			// 
			this.labelZeichnen7.Location = new System.Drawing.Point(168, 56);
			this.labelZeichnen7.Name = "labelZeichnen7";
			this.labelZeichnen7.Size = new System.Drawing.Size(40, 23);
			this.labelZeichnen7.TabIndex = 8;
			this.labelZeichnen7.Text = "Pixel";
			// 
			// numericToleranz
			// 
			this.numericToleranz.Location = new System.Drawing.Point(112, 56);
			this.numericToleranz.Name = "numericToleranz";
			this.numericToleranz.Size = new System.Drawing.Size(48, 20);
			this.numericToleranz.TabIndex = 7;
			this.numericToleranz.Value = new decimal(new int[] {20, 0, 0, 0});
			this.numericToleranz.ValueChanged += new System.EventHandler(this.numericToleranz_ValueChanged);
			// 
			// labelZeichnen6
			// 
			this.labelZeichnen6.Location = new System.Drawing.Point(8, 56);
			this.labelZeichnen6.Name = "labelZeichnen6";
			this.labelZeichnen6.Size = new System.Drawing.Size(100, 24);
			this.labelZeichnen6.TabIndex = 6;
			this.labelZeichnen6.Text = "Toleranzgrenze";
			// 
			// checkBoxGlaettung
			// 
			this.checkBoxGlaettung.Checked = true;
			this.checkBoxGlaettung.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGlaettung.Location = new System.Drawing.Point(8, 24);
			this.checkBoxGlaettung.Name = "checkBoxGlaettung";
			this.checkBoxGlaettung.TabIndex = 0;
			this.checkBoxGlaettung.Text = "aktivieren";
			this.checkBoxGlaettung.CheckedChanged += new System.EventHandler(this.checkBoxGlaettung_CheckedChanged);
			// 
			// groupBoxZeichnen1
			// 
			this.groupBoxZeichnen1.Controls.Add(this.checkBoxZeichnenFarbauswahl);
			this.groupBoxZeichnen1.Controls.Add(this.comboBoxZeichnenTransparenz);
			this.groupBoxZeichnen1.Controls.Add(this.numericDickeZeichnen);
			this.groupBoxZeichnen1.Controls.Add(this.labelZeichnen2);
			this.groupBoxZeichnen1.Controls.Add(this.labelZeichnen5);
			this.groupBoxZeichnen1.Controls.Add(this.buttonZeichnen);
			this.groupBoxZeichnen1.Controls.Add(this.labelZeichnen4);
			this.groupBoxZeichnen1.Controls.Add(this.labelZeichnen1);
			this.groupBoxZeichnen1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxZeichnen1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxZeichnen1.Name = "groupBoxZeichnen1";
			this.groupBoxZeichnen1.Size = new System.Drawing.Size(508, 136);
			this.groupBoxZeichnen1.TabIndex = 2;
			this.groupBoxZeichnen1.TabStop = false;
			this.groupBoxZeichnen1.Text = "Stil";
			// 
			// checkBoxZeichnenFarbauswahl
			// 
			this.checkBoxZeichnenFarbauswahl.Location = new System.Drawing.Point(240, 16);
			this.checkBoxZeichnenFarbauswahl.Name = "checkBoxZeichnenFarbauswahl";
			this.checkBoxZeichnenFarbauswahl.Size = new System.Drawing.Size(160, 24);
			this.checkBoxZeichnenFarbauswahl.TabIndex = 11;
			this.checkBoxZeichnenFarbauswahl.Text = "Intelligente Farbauswahl";
			this.checkBoxZeichnenFarbauswahl.CheckedChanged += new System.EventHandler(this.checkBoxZeichnenFarbauswahl_CheckedChanged);
			// 
			// comboBoxZeichnenTransparenz
			// 
			this.comboBoxZeichnenTransparenz.Items.AddRange(new object[] {
				"80%",
				"60%",
				"40%",
				"20%",
				"0%"});
			this.comboBoxZeichnenTransparenz.Location = new System.Drawing.Point(112, 48);
			this.comboBoxZeichnenTransparenz.Name = "comboBoxZeichnenTransparenz";
			this.comboBoxZeichnenTransparenz.Size = new System.Drawing.Size(121, 21);
			this.comboBoxZeichnenTransparenz.TabIndex = 10;
			this.comboBoxZeichnenTransparenz.SelectedIndexChanged += new System.EventHandler(this.comboBoxZeichnenTransparenz_SelectedIndexChanged);
			// 
			// numericDickeZeichnen
			// 
			this.numericDickeZeichnen.Location = new System.Drawing.Point(112, 104);
			this.numericDickeZeichnen.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numericDickeZeichnen.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericDickeZeichnen.Name = "numericDickeZeichnen";
			this.numericDickeZeichnen.Size = new System.Drawing.Size(48, 20);
			this.numericDickeZeichnen.TabIndex = 9;
			this.numericDickeZeichnen.Value = new decimal(new int[] {3, 0, 0, 0});
			this.numericDickeZeichnen.ValueChanged += new System.EventHandler(this.numericDickeZeichnen_ValueChanged);
			// 
			// labelZeichnen2
			// 
			this.labelZeichnen2.Location = new System.Drawing.Point(8, 48);
			this.labelZeichnen2.Name = "labelZeichnen2";
			this.labelZeichnen2.TabIndex = 6;
			this.labelZeichnen2.Text = "Transparenz";
			// 
			// labelZeichnen5
			// 
			this.labelZeichnen5.Location = new System.Drawing.Point(168, 104);
			this.labelZeichnen5.Name = "labelZeichnen5";
			this.labelZeichnen5.Size = new System.Drawing.Size(40, 23);
			this.labelZeichnen5.TabIndex = 5;
			this.labelZeichnen5.Text = "Pixel";
			// 
			// buttonZeichnen
			// 
			this.buttonZeichnen.Location = new System.Drawing.Point(112, 16);
			this.buttonZeichnen.Name = "buttonZeichnen";
			this.buttonZeichnen.Size = new System.Drawing.Size(88, 24);
			this.buttonZeichnen.TabIndex = 2;
			this.buttonZeichnen.Text = "Wählen";
			this.buttonZeichnen.Click += new System.EventHandler(this.buttonZeichnen_Click);
			// 
			// labelZeichnen4
			// 
			this.labelZeichnen4.Location = new System.Drawing.Point(8, 104);
			this.labelZeichnen4.Name = "labelZeichnen4";
			this.labelZeichnen4.Size = new System.Drawing.Size(100, 24);
			this.labelZeichnen4.TabIndex = 1;
			this.labelZeichnen4.Text = "Liniendicke";
			// 
			// labelZeichnen1
			// 
			this.labelZeichnen1.Location = new System.Drawing.Point(8, 16);
			this.labelZeichnen1.Name = "labelZeichnen1";
			this.labelZeichnen1.TabIndex = 0;
			this.labelZeichnen1.Text = "Farbe";
			// 
			// tabPageTextmarker
			// 
			this.tabPageTextmarker.Controls.Add(this.groupBoxTextmarker2);
			this.tabPageTextmarker.Controls.Add(this.groupBoxTextmarker1);
			this.tabPageTextmarker.Location = new System.Drawing.Point(4, 22);
			this.tabPageTextmarker.Name = "tabPageTextmarker";
			this.tabPageTextmarker.Size = new System.Drawing.Size(508, 358);
			this.tabPageTextmarker.TabIndex = 2;
			this.tabPageTextmarker.Text = "Textmarker";
			// 
			// groupBoxTextmarker2
			// 
			this.groupBoxTextmarker2.Controls.Add(this.panelTextmarker);
			this.groupBoxTextmarker2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTextmarker2.Location = new System.Drawing.Point(0, 104);
			this.groupBoxTextmarker2.Name = "groupBoxTextmarker2";
			this.groupBoxTextmarker2.Size = new System.Drawing.Size(508, 254);
			this.groupBoxTextmarker2.TabIndex = 4;
			this.groupBoxTextmarker2.TabStop = false;
			this.groupBoxTextmarker2.Text = "Vorschau";
			// 
			// panelTextmarker
			// 
			this.panelTextmarker.BackColor = System.Drawing.Color.White;
			this.panelTextmarker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTextmarker.Location = new System.Drawing.Point(3, 16);
			this.panelTextmarker.Name = "panelTextmarker";
			this.panelTextmarker.Size = new System.Drawing.Size(502, 235);
			this.panelTextmarker.TabIndex = 0;
			this.panelTextmarker.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTextmarker_Paint);
			// 
			// groupBoxTextmarker1
			// 
			this.groupBoxTextmarker1.Controls.Add(this.checkBoxTextmarkerFarbauswahl);
			this.groupBoxTextmarker1.Controls.Add(this.comboBoxTextmarkerTransparenz);
			this.groupBoxTextmarker1.Controls.Add(this.labelTextmarker2);
			this.groupBoxTextmarker1.Controls.Add(this.buttonTextmarker);
			this.groupBoxTextmarker1.Controls.Add(this.labelTextmarker1);
			this.groupBoxTextmarker1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTextmarker1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTextmarker1.Name = "groupBoxTextmarker1";
			this.groupBoxTextmarker1.Size = new System.Drawing.Size(508, 104);
			this.groupBoxTextmarker1.TabIndex = 3;
			this.groupBoxTextmarker1.TabStop = false;
			this.groupBoxTextmarker1.Text = "Stil";
			// 
			// checkBoxTextmarkerFarbauswahl
			// 
			this.checkBoxTextmarkerFarbauswahl.Location = new System.Drawing.Point(240, 16);
			this.checkBoxTextmarkerFarbauswahl.Name = "checkBoxTextmarkerFarbauswahl";
			this.checkBoxTextmarkerFarbauswahl.Size = new System.Drawing.Size(152, 24);
			this.checkBoxTextmarkerFarbauswahl.TabIndex = 10;
			this.checkBoxTextmarkerFarbauswahl.Text = "Intelligente Farbauswahl";
			this.checkBoxTextmarkerFarbauswahl.CheckedChanged += new System.EventHandler(this.checkBoxTextmarkerFarbauswahl_CheckedChanged);
			// 
			// comboBoxTextmarkerTransparenz
			// 
			this.comboBoxTextmarkerTransparenz.Items.AddRange(new object[] {
				"80%",
				"60%",
				"40%",
				"20%",
				"0%"});
			this.comboBoxTextmarkerTransparenz.Location = new System.Drawing.Point(112, 48);
			this.comboBoxTextmarkerTransparenz.Name = "comboBoxTextmarkerTransparenz";
			this.comboBoxTextmarkerTransparenz.Size = new System.Drawing.Size(121, 21);
			this.comboBoxTextmarkerTransparenz.TabIndex = 9;
			this.comboBoxTextmarkerTransparenz.SelectedIndexChanged += new System.EventHandler(this.comboBoxTextmarkerTransparenz_SelectedIndexChanged);
			// 
			// labelTextmarker2
			// 
			this.labelTextmarker2.Location = new System.Drawing.Point(8, 48);
			this.labelTextmarker2.Name = "labelTextmarker2";
			this.labelTextmarker2.TabIndex = 6;
			this.labelTextmarker2.Text = "Transparenz";
			// 
			// buttonTextmarker
			// 
			this.buttonTextmarker.Location = new System.Drawing.Point(112, 16);
			this.buttonTextmarker.Name = "buttonTextmarker";
			this.buttonTextmarker.Size = new System.Drawing.Size(88, 24);
			this.buttonTextmarker.TabIndex = 2;
			this.buttonTextmarker.Text = "Wählen";
			this.buttonTextmarker.Click += new System.EventHandler(this.buttonTextmarker_Click);
			// 
			// labelTextmarker1
			// 
			this.labelTextmarker1.Location = new System.Drawing.Point(8, 16);
			this.labelTextmarker1.Name = "labelTextmarker1";
			this.labelTextmarker1.TabIndex = 0;
			this.labelTextmarker1.Text = "Farbe";
			// 
			// tabPageTextBox
			// 
			this.tabPageTextBox.Controls.Add(this.groupBoxTextBox3);
			this.tabPageTextBox.Controls.Add(this.groupBoxTextBox2);
			this.tabPageTextBox.Controls.Add(this.groupBoxTextBox1);
			this.tabPageTextBox.Location = new System.Drawing.Point(4, 22);
			this.tabPageTextBox.Name = "tabPageTextBox";
			this.tabPageTextBox.Size = new System.Drawing.Size(508, 358);
			this.tabPageTextBox.TabIndex = 3;
			this.tabPageTextBox.Text = "Textbox";
			// 
			// groupBoxTextBox3
			// 
			this.groupBoxTextBox3.Controls.Add(this.panelTextBox);
			this.groupBoxTextBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTextBox3.Location = new System.Drawing.Point(0, 211);
			this.groupBoxTextBox3.Name = "groupBoxTextBox3";
			this.groupBoxTextBox3.Size = new System.Drawing.Size(508, 147);
			this.groupBoxTextBox3.TabIndex = 2;
			this.groupBoxTextBox3.TabStop = false;
			this.groupBoxTextBox3.Text = "Vorschau";
			// 
			// panelTextBox
			// 
			this.panelTextBox.BackColor = System.Drawing.Color.White;
			this.panelTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTextBox.Location = new System.Drawing.Point(3, 16);
			this.panelTextBox.Name = "panelTextBox";
			this.panelTextBox.Size = new System.Drawing.Size(502, 128);
			this.panelTextBox.TabIndex = 0;
			this.panelTextBox.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTextBox_Paint);
			// 
			// groupBoxTextBox2
			// 
			this.groupBoxTextBox2.Controls.Add(this.buttonTextBox2);
			this.groupBoxTextBox2.Controls.Add(this.labelTextBox6);
			this.groupBoxTextBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTextBox2.Location = new System.Drawing.Point(0, 155);
			this.groupBoxTextBox2.Name = "groupBoxTextBox2";
			this.groupBoxTextBox2.Size = new System.Drawing.Size(508, 56);
			this.groupBoxTextBox2.TabIndex = 1;
			this.groupBoxTextBox2.TabStop = false;
			this.groupBoxTextBox2.Text = "Schriftstil";
			// 
			// buttonTextBox2
			// 
			this.buttonTextBox2.Location = new System.Drawing.Point(112, 24);
			this.buttonTextBox2.Name = "buttonTextBox2";
			this.buttonTextBox2.TabIndex = 1;
			this.buttonTextBox2.Text = "Wählen";
			this.buttonTextBox2.Click += new System.EventHandler(this.buttonTextBox2_Click);
			// 
			// labelTextBox6
			// 
			this.labelTextBox6.Location = new System.Drawing.Point(8, 24);
			this.labelTextBox6.Name = "labelTextBox6";
			this.labelTextBox6.TabIndex = 0;
			this.labelTextBox6.Text = "Schrift";
			// 
			// groupBoxTextBox1
			// 
			this.groupBoxTextBox1.Controls.Add(this.checkBoxTextboxFarbauswahl);
			this.groupBoxTextBox1.Controls.Add(this.comboBoxTextboxTransparenz);
			this.groupBoxTextBox1.Controls.Add(this.checkBoxAusfuellen);
			this.groupBoxTextBox1.Controls.Add(this.numericDickeTextBox);
			this.groupBoxTextBox1.Controls.Add(this.labelTextBox2);
			this.groupBoxTextBox1.Controls.Add(this.labelTextBox5);
			this.groupBoxTextBox1.Controls.Add(this.buttonTextBox1);
			this.groupBoxTextBox1.Controls.Add(this.labelTextBox4);
			this.groupBoxTextBox1.Controls.Add(this.labelTextBox1);
			this.groupBoxTextBox1.Controls.Add(this.checkBoxUmranden);
			this.groupBoxTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTextBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTextBox1.Name = "groupBoxTextBox1";
			this.groupBoxTextBox1.Size = new System.Drawing.Size(508, 155);
			this.groupBoxTextBox1.TabIndex = 0;
			this.groupBoxTextBox1.TabStop = false;
			this.groupBoxTextBox1.Text = "Box";
			// 
			// checkBoxTextboxFarbauswahl
			// 
			this.checkBoxTextboxFarbauswahl.Location = new System.Drawing.Point(240, 16);
			this.checkBoxTextboxFarbauswahl.Name = "checkBoxTextboxFarbauswahl";
			this.checkBoxTextboxFarbauswahl.Size = new System.Drawing.Size(152, 24);
			this.checkBoxTextboxFarbauswahl.TabIndex = 21;
			this.checkBoxTextboxFarbauswahl.Text = "Intelligente Farbauswahl";
			this.checkBoxTextboxFarbauswahl.CheckedChanged += new System.EventHandler(this.checkBoxTextboxFarbauswahl_CheckedChanged);
			// 
			// comboBoxTextboxTransparenz
			// 
			this.comboBoxTextboxTransparenz.Items.AddRange(new object[] {
				"80%",
				"60%",
				"40%",
				"20%",
				"0%"});
			this.comboBoxTextboxTransparenz.Location = new System.Drawing.Point(112, 48);
			this.comboBoxTextboxTransparenz.Name = "comboBoxTextboxTransparenz";
			this.comboBoxTextboxTransparenz.Size = new System.Drawing.Size(121, 21);
			this.comboBoxTextboxTransparenz.TabIndex = 20;
			this.comboBoxTextboxTransparenz.SelectedIndexChanged += new System.EventHandler(this.comboBoxTextboxTransparenz_SelectedIndexChanged);
			// 
			// checkBoxAusfuellen
			// 
			this.checkBoxAusfuellen.Location = new System.Drawing.Point(224, 120);
			this.checkBoxAusfuellen.Name = "checkBoxAusfuellen";
			this.checkBoxAusfuellen.Size = new System.Drawing.Size(144, 24);
			this.checkBoxAusfuellen.TabIndex = 19;
			this.checkBoxAusfuellen.Text = "Sprechblase ausfüllen";
			this.checkBoxAusfuellen.CheckedChanged += new System.EventHandler(this.checkBoxAusfuellen_CheckedChanged);
			// 
			// numericDickeTextBox
			// 
			this.numericDickeTextBox.Location = new System.Drawing.Point(112, 104);
			this.numericDickeTextBox.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numericDickeTextBox.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericDickeTextBox.Name = "numericDickeTextBox";
			this.numericDickeTextBox.Size = new System.Drawing.Size(48, 20);
			this.numericDickeTextBox.TabIndex = 17;
			this.numericDickeTextBox.Value = new decimal(new int[] {3, 0, 0, 0});
			this.numericDickeTextBox.ValueChanged += new System.EventHandler(this.numericDickeTextBox_ValueChanged);
			// 
			// labelTextBox2
			// 
			this.labelTextBox2.Location = new System.Drawing.Point(8, 48);
			this.labelTextBox2.Name = "labelTextBox2";
			this.labelTextBox2.Size = new System.Drawing.Size(72, 23);
			this.labelTextBox2.TabIndex = 14;
			this.labelTextBox2.Text = "Transparenz";
			// 
			// labelTextBox5
			// 
			this.labelTextBox5.Location = new System.Drawing.Point(168, 104);
			this.labelTextBox5.Name = "labelTextBox5";
			this.labelTextBox5.Size = new System.Drawing.Size(40, 23);
			this.labelTextBox5.TabIndex = 13;
			this.labelTextBox5.Text = "Pixel";
			// 
			// buttonTextBox1
			// 
			this.buttonTextBox1.Location = new System.Drawing.Point(112, 16);
			this.buttonTextBox1.Name = "buttonTextBox1";
			this.buttonTextBox1.Size = new System.Drawing.Size(88, 24);
			this.buttonTextBox1.TabIndex = 12;
			this.buttonTextBox1.Text = "Wählen";
			this.buttonTextBox1.Click += new System.EventHandler(this.buttonTextBox1_Click);
			// 
			// labelTextBox4
			// 
			this.labelTextBox4.Location = new System.Drawing.Point(8, 104);
			this.labelTextBox4.Name = "labelTextBox4";
			this.labelTextBox4.Size = new System.Drawing.Size(72, 24);
			this.labelTextBox4.TabIndex = 11;
			this.labelTextBox4.Text = "Liniendicke";
			// 
			// labelTextBox1
			// 
			this.labelTextBox1.Location = new System.Drawing.Point(8, 16);
			this.labelTextBox1.Name = "labelTextBox1";
			this.labelTextBox1.Size = new System.Drawing.Size(64, 23);
			this.labelTextBox1.TabIndex = 10;
			this.labelTextBox1.Text = "Farbe";
			// 
			// checkBoxUmranden
			// 
			this.checkBoxUmranden.Checked = true;
			this.checkBoxUmranden.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUmranden.Location = new System.Drawing.Point(224, 88);
			this.checkBoxUmranden.Name = "checkBoxUmranden";
			this.checkBoxUmranden.Size = new System.Drawing.Size(160, 24);
			this.checkBoxUmranden.TabIndex = 18;
			this.checkBoxUmranden.Text = "Sprechblase umranden";
			this.checkBoxUmranden.CheckedChanged += new System.EventHandler(this.checkBoxUmranden_CheckedChanged);
			// 
			// colorDialog1
			// 
			this.colorDialog1.Color = System.Drawing.Color.Red;
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(120, 56);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown2.TabIndex = 0;
			this.numericUpDown2.Visible = false;
			// 
			// fontDialog1
			// 
			this.fontDialog1.ShowColor = true;
			// 
			// colorDialog2
			// 
			this.colorDialog2.Color = System.Drawing.Color.Yellow;
			// 
			// colorDialog3
			// 
			this.colorDialog3.Color = System.Drawing.Color.Red;
			// 
			// DialogOptionen
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(520, 437);
			this.Controls.Add(this.panelForm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogOptionen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Standardeinstellungen";
			this.Closed += new System.EventHandler(this.DialogOptionen_Closed);
			this.panelForm.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageZeichnen.ResumeLayout(false);
			this.groupBoxZeichnen3.ResumeLayout(false);
			this.groupBoxZeichnen2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericToleranz)).EndInit();
			this.groupBoxZeichnen1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericDickeZeichnen)).EndInit();
			this.tabPageTextmarker.ResumeLayout(false);
			this.groupBoxTextmarker2.ResumeLayout(false);
			this.groupBoxTextmarker1.ResumeLayout(false);
			this.tabPageTextBox.ResumeLayout(false);
			this.groupBoxTextBox3.ResumeLayout(false);
			this.groupBoxTextBox2.ResumeLayout(false);
			this.groupBoxTextBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericDickeTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Keeps the flag and the apply button in step; every change handler calls it with true.
		/// </summary>
		private void set_isDirty(bool value)
		{
			this.isDirty = value;
			this.buttonUebernehmen.Enabled = value;
		}

		/// <summary>
		/// Saves without closing: it clears the dirty state, writes the values through save and
		/// lets the main form take them over, while the dialog stays open.
		/// </summary>
		private void buttonUebernehmen_Click(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(false);			
			this.save();
			this.form.setzeWerte();	
		} //method buttonUebernehmen_Click


		////Wird in PluginInterface Überschrieben
		public virtual System.Drawing.Pen getPenZeichnen()
		{						
			// Maps combo index 0..4 to alpha 51, 102, 153, 204 and 255; for example, index 1 gives
			// 2*255/5 = 102. The labels 80% to 0% name the transparency, so a higher index is more
			// opaque. With no selection (-1) the alpha is 0.
			int transparenz=((this.comboBoxZeichnenTransparenz.SelectedIndex+1)*255)/5;
			return new Pen(Color.FromArgb(transparenz,colorDialog1.Color),decimal.ToInt32(this.numericDickeZeichnen.Value));
		}


		private void vorschauZeichnen()
		{					
			// Redraws the whole panel: a white background and one horizontal line, 15 pixels in
			// from each side at half the panel height.
			this.graphicsZeichnen.Clear(Color.White);			
			graphicsZeichnen.DrawLine(penZeichnen,15,java.lang.Math.round(this.panelZeichnen.Height/2),this.panelZeichnen.Width-15,java.lang.Math.round(this.panelZeichnen.Height/2));
		}

		private void buttonZeichnen_Click(System.Object sender, System.EventArgs e)
		{			
			// The pen and preview change only when the colour dialog is confirmed; Cancel leaves
			// both as they are.
			if(this.colorDialog1.ShowDialog().Equals(DialogResult.OK))
			{
				this.set_isDirty(true);
				this.penZeichnen = this.getPenZeichnen();
				this.vorschauZeichnen();
			}
		} //method buttonZeichnen_Click


		/// <summary>
		/// Same rebuild-and-redraw sequence as the other drawing handlers.
		/// </summary>
		private void trackBarZeichnen_Scroll(System.Object sender, System.EventArgs e)
		{	
			this.set_isDirty(true);
			this.penZeichnen = getPenZeichnen();	
			this.vorschauZeichnen();
		} //method trackBarZeichnen_Scroll


		private void numericDickeZeichnen_ValueChanged(System.Object sender, System.EventArgs e)
		{				
			this.set_isDirty(true);
			this.penZeichnen = this.getPenZeichnen();	
			this.vorschauZeichnen();
		} //method numericDickeZeichnen_ValueChanged


		/// <summary>
		/// Ignores the event's Graphics and repaints through the stored panel Graphics.
		/// </summary>
		private void panelZeichnen_Paint(System.Object sender, PaintEventArgs e)
		{			
			this.vorschauZeichnen();
		} //method panelZeichnen_Paint

		////Methode wird in PluginInterface Überschrieben
		public virtual System.Drawing.Pen getPenTextmarker()
		{			
			// Same index-to-alpha mapping as getPenZeichnen. The alpha value is also passed as the
			// pen width, so index 2 gives alpha 153 and width 153.
			int transparenz=((this.comboBoxTextmarkerTransparenz.SelectedIndex+1)*255)/5;
			return new Pen(Color.FromArgb(transparenz,colorDialog2.Color),transparenz);
		} //method getPenTextmarker()


		private void vorschauTextmarker()
		{
			this.graphicsTextmarker.Clear(Color.White);
			using (Font schrift = new Font("Arial",12))
			using (SolidBrush pinsel = new SolidBrush(Color.Black))
				this.graphicsTextmarker.DrawString("Hier wird etwas markiert",schrift,pinsel,10,10);
			// Filled after the text, so the coloured rectangle lies over part of the sentence; at
			// index 4 (alpha 255) it hides that part completely.
			this.graphicsTextmarker.FillRectangle(this.penTextmarker.Brush,77,10,120,20);
		} //method vorschauTextmarker


		private void panelTextmarker_Paint(System.Object sender, PaintEventArgs e)
		{
			this.vorschauTextmarker();
		} //method panelTextmarker_Paint


		private void buttonTextmarker_Click(System.Object sender, System.EventArgs e)
		{						
			if(this.colorDialog2.ShowDialog().Equals(DialogResult.OK))
			{
				this.set_isDirty(true);
				this.penTextmarker = this.getPenTextmarker();
				this.vorschauTextmarker();
			}			
		} //method buttonTextmarker_Click


		private void trackBarTextmarker_Scroll(System.Object sender, System.EventArgs e)
		{			
			this.set_isDirty(true);
			this.penTextmarker = this.getPenTextmarker();
			this.vorschauTextmarker();			
		} //method trackBarTextmarker_Scroll



		////Methode wird in PluginInterface Überschrieben	
		public virtual System.Drawing.Pen getPenTextBox()
		{
			// Same index-to-alpha mapping as getPenZeichnen, with the width taken from the 1 to 10
			// spinner.
			int transparenz=((this.comboBoxTextboxTransparenz.SelectedIndex+1)*255)/5;
			return new Pen(Color.FromArgb(transparenz,colorDialog3.Color), decimal.ToInt32(this.numericDickeTextBox.Value));		
		} //method getPenTextBox



		////Methode wird in PluginInterface Überschrieben	
		public virtual System.Drawing.Font getFontTextBox()
		{
			// Returns the font last loaded, taken from the font dialog default, or chosen by the
			// user.
			return this.font;
		} //method getFontTextBox



		private void vorschauTextBox()
		{
			// Measures only the second line of the sample text. The box is as tall as two such
			// lines plus the pen width, and 10 pixels plus the pen width wider than the line.
			SizeF size = this.graphicsTextBox.MeasureString("Kommentar stehen.",this.font);
			
			// The canvas is cleared after measuring. A pointer line then runs from (115,
			// Height-15) to the bottom edge of the box, whose top lies 100 pixels above the panel
			// bottom. Example: panel height 128, text height 14 and pen 3 give a box top of 28 and
			// a line end at y = 2*14+128-100+3 = 59.
			this.graphicsTextBox.Clear(Color.White);
			
			//Sprechblase berechnen
			graphicsTextBox.DrawLine(penTextBox,115, this.panelTextBox.Height-15, 200, 2*size.Height+this.panelTextBox.Height-100+penTextBox.Width);
			
			// The border is drawn first; if filling is on, the fill is drawn afterwards over the
			// same rectangle with the same pen colour.
			if (textBoxRahmen == true)
			{
				//umrandung
				graphicsTextBox.DrawRectangle(penTextBox, 200, this.panelTextBox.Height-100, 10+size.Width+penTextBox.Width, 2*size.Height+penTextBox.Width);
			} //if textBoxRahmen==true
			
			if (textBoxFill)
			{
				graphicsTextBox.FillRectangle(penTextBox.Brush, 200, this.panelTextBox.Height-100,10+size.Width+penTextBox.Width, 2*size.Height+penTextBox.Width);
			}


			// The text is offset by half the pen width inside the box, and its colour comes from
			// the font dialog, not from the pen.
			using (SolidBrush pinsel = new SolidBrush(this.fontDialog1.Color))
				graphicsTextBox.DrawString("Hier könnte ihr \nKommentar stehen.",font,pinsel,200+java.lang.Math.round(penTextBox.Width/2.0f),this.panelTextBox.Height-(100-java.lang.Math.round(penTextBox.Width/2.0f)));
		} //method vorschauTextBox


		private void panelTextBox_Paint(System.Object sender, PaintEventArgs e)
		{		
			this.vorschauTextBox();
		} //method panelTextBox_Paint


		/// <summary>
		/// Only a confirmed font dialog changes the font; the colour chosen there stays in
		/// fontDialog1.Color and is read directly by the preview and by save.
		/// </summary>
		private void buttonTextBox2_Click(System.Object sender, System.EventArgs e)
		{			
            if (this.fontDialog1.ShowDialog().Equals(DialogResult.OK))
            {
				this.set_isDirty(true);
				font = this.fontDialog1.Font;
				this.vorschauTextBox();
			}
		} //method buttonTextBox2_Click


		/// <summary>
		/// Copies the state into the field the preview reads, then redraws.
		/// </summary>
		private void checkBoxUmranden_CheckedChanged(System.Object sender, System.EventArgs e)
		{		
			textBoxRahmen = checkBoxUmranden.Checked;		
			this.set_isDirty(true);	
			this.vorschauTextBox();		
		} //method checkBoxUmranden_CheckedChanged


		private void checkBoxAusfuellen_CheckedChanged(System.Object sender, System.EventArgs e)
		{			
			textBoxFill = checkBoxAusfuellen.Checked;				
			this.set_isDirty(true);	
			this.vorschauTextBox();		
		} //method checkBoxAusfuellen_CheckedChanged


		private void buttonTextBox1_Click(System.Object sender, System.EventArgs e)
		{	
			
			if(this.colorDialog3.ShowDialog().Equals(DialogResult.OK))
			{
				this.set_isDirty(true);
				this.penTextBox = this.getPenTextBox();
				this.vorschauTextBox();
			}
		} //method buttonTextBox1_Click


		private void numericDickeTextBox_ValueChanged(System.Object sender, System.EventArgs e)
		{		
			this.set_isDirty(true);
			this.penTextBox = this.getPenTextBox();
			this.vorschauTextBox();
		}


		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler, and the Closed
		/// handler then asks the main form to redraw.
		/// </summary>
		private void buttonOK_Click(System.Object sender, System.EventArgs e)
		{
			this.save();
			this.form.setzeWerte();
		} //method buttonOK_Click

		/// <summary>
		/// Writes every control's state into the shared StandardWerte object, then persists it with
		/// saveToFile. Transparency is recomputed from each combo index with the same formula as
		/// the pen getters, so it matches the pens' alpha.
		/// </summary>
		private void save()
		{
			StandardWerte standardWerte=this.dateiSchnittstelle.getStandardWerte();
			
			standardWerte.setZeichnenGlaettung(this.checkBoxGlaettung.Checked);
			standardWerte.setZeichnenToleranz(decimal.ToInt32(this.numericToleranz.Value));

			standardWerte.setZeichnenPen(this.penZeichnen);
			standardWerte.setZeichnenTransparenz(((this.comboBoxZeichnenTransparenz.SelectedIndex+1)*255)/5);
			standardWerte.setZeichnenFarbauswahl(this.checkBoxZeichnenFarbauswahl.Checked);
			
			int transparenz=((this.comboBoxTextmarkerTransparenz.SelectedIndex+1)*255)/5;
			standardWerte.setTextmarkerPen(penTextmarker);
			standardWerte.setTextmarkerTransparenz(transparenz);
			standardWerte.setTextmarkerFarbauswahl(this.checkBoxTextmarkerFarbauswahl.Checked);

			// The font and the text colour are stored together, the colour as a 32-bit ARGB
			// integer.
			standardWerte.setTextboxFont(font,this.fontDialog1.Color.ToArgb());
			standardWerte.setTextboxPen(penTextBox);
			standardWerte.setTextboxSprechblaseAusfuellen(this.checkBoxAusfuellen.Checked);
			standardWerte.setTextboxSprechblaseUmranden(this.checkBoxUmranden.Checked);
			standardWerte.setTextboxTransparenz(((this.comboBoxTextboxTransparenz.SelectedIndex+1)*255)/5);
			standardWerte.setTextboxFarbauswahl(this.checkBoxTextboxFarbauswahl.Checked);

			this.dateiSchnittstelle.saveToFile();
		} //method save


		/// <summary>
		/// Runs on every close, Cancel included, so the main form always redraws; values already
		/// written by the apply button stay saved after a Cancel.
		/// </summary>
		private void DialogOptionen_Closed(System.Object sender, System.EventArgs e)
		{		
			form.neuZeichnen(true);
		} //method DialogOptionen_Closed

		/// <summary>
		/// The combo handlers rebuild the pen with the new alpha before redrawing, so the preview
		/// and save see the new transparency.
		/// </summary>
		private void comboBoxTextmarkerTransparenz_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
			this.penTextmarker = this.getPenTextmarker();
			this.vorschauTextmarker();
		} //method comboBoxTextmarkerTransparenz_SelectedIndexChanged

		private void comboBoxZeichnenTransparenz_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
			this.penZeichnen = this.getPenZeichnen();
			this.vorschauZeichnen();
		} //method comboBoxZeichnenTransparenz_SelectedIndexChanged

		private void comboBoxTextboxTransparenz_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
			this.penTextBox = this.getPenTextBox();
			this.vorschauTextBox();
		} //method comboBoxTextboxTransparenz_SelectedIndexChanged

		/// <summary>
		/// These settings have no preview, so their handlers only mark the dialog dirty.
		/// </summary>
		private void checkBoxTextboxFarbauswahl_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
		} //method checkBoxTextboxFarbauswahl_CheckedChanged

		private void checkBoxTextmarkerFarbauswahl_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
		} //method checkBoxTextmarkerFarbauswahl_CheckedChanged

		private void checkBoxZeichnenFarbauswahl_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
		} //method checkBoxZeichnenFarbauswahl_CheckedChanged

		private void numericToleranz_ValueChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
		} //method numericToleranz_ValueChanged

		private void checkBoxGlaettung_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			this.set_isDirty(true);
		} //method checkBoxGlaettung_CheckedChanged
	} //class DialogOptionen
} //namespace eLearning
