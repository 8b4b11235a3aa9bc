/*
 * Lets the user choose a font in a dialog. Four list filters narrow the face names, the chosen
 * face lists its scripts, and the other controls set size, weight, style, precision and quality.
 * The constructor fills the script filter and runs the filter handler once. After that, each
 * filter change refills the names, and each name change refills the scripts. get_logfont builds a
 * LOGFONT from the controls and the chosen script's entry; Draw previews that LOGFONT with GDI+,
 * and OK copies it and the extra space into the internal fields before closing.
 */
using System.Linq;

internal partial class Hlp_Font : global::System.Windows.Forms.Form {
	/// <summary>
	/// The preview bitmap shown in PIC_SAMPLE; each Draw disposes the previous one before replacing
	/// it.
	/// </summary>
	private global::System.Drawing.Bitmap bmp_sample;
	/// <summary>
	/// Supplies script names, filtered face names, per-face script entries and GDI+ fonts; it is
	/// disposed with the form.
	/// </summary>
	private global::fuinneog_class_font_t fnt_list;
	private global::System.Windows.Forms.ListBox SEL_SCRIPT;
	private global::System.Windows.Forms.ListBox SEL_PF_LO;
	private global::System.Windows.Forms.ListBox SEL_PF_HI;
	private global::System.Windows.Forms.ComboBox SEL_NAME;
	private global::System.Windows.Forms.ListBox SEL_TYPE;
	private global::System.Windows.Forms.ComboBox SEL_WEIGHT;
	private global::System.Windows.Forms.ComboBox SEL_PRECIS;
	private global::System.Windows.Forms.ComboBox SEL_QUALITY;
	/// <summary>
	/// Height, width and extra space range from -1024 to 1024; escapement ranges from -3599 to
	/// 3599, in tenths of a degree.
	/// </summary>
	private global::System.Windows.Forms.NumericUpDown NUM_HEIGHT;
	private global::System.Windows.Forms.NumericUpDown NUM_WIDTH;
	private global::System.Windows.Forms.NumericUpDown NUM_ESCAPEMENT;
	private global::System.Windows.Forms.NumericUpDown NUM_EXTRASPACE;
	private global::System.Windows.Forms.Label LBL_HEIGHT;
	private global::System.Windows.Forms.Label LBL_WIDTH;
	private global::System.Windows.Forms.Label LBL_EXTRASPACE;
	private global::System.Windows.Forms.Label LBL_ESCAPEMENT;
	private global::System.Windows.Forms.TextBox TXT_SAMPLE;
	private global::System.Windows.Forms.CheckBox CHK_ITALIC;
	private global::System.Windows.Forms.CheckBox CHK_UNDERLINE;
	private global::System.Windows.Forms.CheckBox CHK_STRIKE;
	private global::System.Windows.Forms.Button BTN_DRAW;
	private global::System.Windows.Forms.Button BTN_OK;
	private global::System.Windows.Forms.Button BTN_CANCEL;
	/// <summary>
	/// Holds the chosen face's entries; the selected entry supplies charset, pitch and family, and
	/// face name to get_logfont.
	/// </summary>
	private global::System.Windows.Forms.ComboBox SEL_SCRIPT2;
	private global::System.Windows.Forms.PictureBox PIC_SAMPLE;
	private global::System.Windows.Forms.Label LBL_SIZE;
	private global::System.ComponentModel.Container components;
	/// <summary>
	/// The font settings and the extra space after each character, set by OK and read by the caller.
	/// </summary>
	internal global::LOGFONT lf_select;
	internal int n_extraspace;
	public Hlp_Font() {
		InitializeComponent();
		fnt_list = new global::fuinneog_class_font_t();
		SEL_SCRIPT.Items.AddRange(fnt_list.script_names());
		SEL_WEIGHT.SelectedIndex = 0;
		SEL_PRECIS.SelectedIndex = 0;
		SEL_QUALITY.SelectedIndex = 0;
		// Run once by hand so the name and script lists are filled before the dialog shows, with
		// every filter still empty.
		SEL_CHG(this, global::System.EventArgs.Empty);
	}
	private void DisposeMembers() { if ( fnt_list != null ) { fnt_list.Dispose(); } if ( components != null ) { components.Dispose(); } }
	private void InitializeComponent() {
		SEL_SCRIPT = new global::System.Windows.Forms.ListBox();
		SEL_PF_LO = new global::System.Windows.Forms.ListBox();
		SEL_PF_HI = new global::System.Windows.Forms.ListBox();
		SEL_TYPE = new global::System.Windows.Forms.ListBox();
		SEL_NAME = new global::System.Windows.Forms.ComboBox();
		SEL_WEIGHT = new global::System.Windows.Forms.ComboBox();
		SEL_PRECIS = new global::System.Windows.Forms.ComboBox();
		SEL_QUALITY = new global::System.Windows.Forms.ComboBox();
		SEL_SCRIPT2 = new global::System.Windows.Forms.ComboBox();
		CHK_ITALIC = new global::System.Windows.Forms.CheckBox();
		CHK_UNDERLINE = new global::System.Windows.Forms.CheckBox();
		CHK_STRIKE = new global::System.Windows.Forms.CheckBox();
		LBL_HEIGHT = new global::System.Windows.Forms.Label();
		NUM_HEIGHT = new global::System.Windows.Forms.NumericUpDown();
		NUM_WIDTH = new global::System.Windows.Forms.NumericUpDown();
		NUM_ESCAPEMENT = new global::System.Windows.Forms.NumericUpDown();
		NUM_EXTRASPACE = new global::System.Windows.Forms.NumericUpDown();
		LBL_WIDTH = new global::System.Windows.Forms.Label();
		LBL_EXTRASPACE = new global::System.Windows.Forms.Label();
		LBL_ESCAPEMENT = new global::System.Windows.Forms.Label();
		PIC_SAMPLE = new global::System.Windows.Forms.PictureBox();
		TXT_SAMPLE = new global::System.Windows.Forms.TextBox();
		BTN_OK = new global::System.Windows.Forms.Button();
		BTN_CANCEL = new global::System.Windows.Forms.Button();
		BTN_DRAW = new global::System.Windows.Forms.Button();
		LBL_SIZE = new global::System.Windows.Forms.Label();
		global::System.Windows.Forms.GroupBox grpMetrics, grpFont;
		global::System.Windows.Forms.GroupBox grpStyle;
		global::System.Windows.Forms.GroupBox grpFilter = new global::System.Windows.Forms.GroupBox();
		grpFont = new global::System.Windows.Forms.GroupBox();
		grpStyle = new global::System.Windows.Forms.GroupBox();
		grpMetrics = new global::System.Windows.Forms.GroupBox();
		global::System.Windows.Forms.Panel pnlSample = new global::System.Windows.Forms.Panel();
		grpFilter.SuspendLayout();
		grpFont.SuspendLayout();
		grpStyle.SuspendLayout();
		grpMetrics.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(NUM_HEIGHT)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_WIDTH)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_ESCAPEMENT)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_EXTRASPACE)).BeginInit();
		pnlSample.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(PIC_SAMPLE)).BeginInit();
		this.SuspendLayout();
		grpFilter.Controls.Add(SEL_SCRIPT);
		grpFilter.Controls.Add(SEL_PF_LO);
		grpFilter.Controls.Add(SEL_PF_HI);
		grpFilter.Controls.Add(SEL_TYPE);
		grpFilter.Location = new global::System.Drawing.Point(4, 4);
		grpFilter.Name = "GRP_1";
		grpFilter.Size = new global::System.Drawing.Size(170, 160);
		grpFilter.TabIndex = 0;
		grpFilter.TabStop = false;
		SEL_SCRIPT.FormattingEnabled = true;
		SEL_SCRIPT.ItemHeight = 12;
		SEL_SCRIPT.Location = new global::System.Drawing.Point(4, 18);
		SEL_SCRIPT.Name = "SEL_SCRIPT";
		SEL_SCRIPT.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
		SEL_SCRIPT.Size = new global::System.Drawing.Size(160, 52);
		SEL_SCRIPT.TabIndex = 0;
		SEL_SCRIPT.SelectedIndexChanged += new global::System.EventHandler(SEL_CHG);
		SEL_PF_LO.FormattingEnabled = true;
		SEL_PF_LO.ItemHeight = 12;
		SEL_PF_LO.Items.AddRange(new object[2] {
			"Variable",
			"Fixed"});
		SEL_PF_LO.Location = new global::System.Drawing.Point(4, 78);
		SEL_PF_LO.Name = "SEL_PF_LO";
		SEL_PF_LO.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
		SEL_PF_LO.Size = new global::System.Drawing.Size(78, 28);
		SEL_PF_LO.TabIndex = 1;
		SEL_PF_LO.SelectedIndexChanged += new global::System.EventHandler(SEL_CHG);
		SEL_PF_HI.FormattingEnabled = true;
		SEL_PF_HI.ItemHeight = 12;
		SEL_PF_HI.Items.AddRange(new object[5] {
			"Roman",
			"Swiss",
			"Modern",
			"Script",
			"Decorative"});
		SEL_PF_HI.Location = new global::System.Drawing.Point(84, 78);
		SEL_PF_HI.Name = "SEL_PF_HI";
		SEL_PF_HI.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
		SEL_PF_HI.Size = new global::System.Drawing.Size(80, 76);
		SEL_PF_HI.TabIndex = 3;
		SEL_PF_HI.SelectedIndexChanged += new global::System.EventHandler(SEL_CHG);
		SEL_TYPE.FormattingEnabled = true;
		SEL_TYPE.ItemHeight = 12;
		SEL_TYPE.Items.AddRange(new object[3] {
			"TrueType",
			"Device",
			"Raster"});
		SEL_TYPE.Location = new global::System.Drawing.Point(4, 114);
		SEL_TYPE.Name = "SEL_TYPE";
		SEL_TYPE.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
		SEL_TYPE.Size = new global::System.Drawing.Size(78, 40);
		SEL_TYPE.TabIndex = 2;
		SEL_TYPE.SelectedIndexChanged += new global::System.EventHandler(SEL_CHG);
		grpFont.Controls.Add(SEL_NAME);
		grpFont.Controls.Add(SEL_WEIGHT);
		grpFont.Controls.Add(SEL_PRECIS);
		grpFont.Controls.Add(SEL_QUALITY);
		grpFont.Controls.Add(SEL_SCRIPT2);
		grpFont.Location = new global::System.Drawing.Point(180, 4);
		grpFont.Name = "GRP_2";
		grpFont.Size = new global::System.Drawing.Size(210, 160);
		grpFont.TabIndex = 1;
		grpFont.TabStop = false;
		SEL_NAME.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		SEL_NAME.FormattingEnabled = true;
		SEL_NAME.Location = new global::System.Drawing.Point(4, 18);
		SEL_NAME.Name = "SEL_NAME";
		SEL_NAME.Size = new global::System.Drawing.Size(200, 20);
		SEL_NAME.TabIndex = 0;
		SEL_NAME.SelectedIndexChanged += new global::System.EventHandler(SEL_CHG2);
		SEL_WEIGHT.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		SEL_WEIGHT.FormattingEnabled = true;
		SEL_WEIGHT.Items.AddRange(new object[10] {
			"Default",
			"Thin",
			"ExtraLight",
			"Light",
			"Normal",
			"Medium",
			"SemiBold",
			"Bold",
			"ExtraBold",
			"Heavy"});
		SEL_WEIGHT.Location = new global::System.Drawing.Point(4, 66);
		SEL_WEIGHT.Name = "SEL_WEIGHT";
		SEL_WEIGHT.Size = new global::System.Drawing.Size(200, 20);
		SEL_WEIGHT.TabIndex = 2;
		SEL_PRECIS.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		SEL_PRECIS.FormattingEnabled = true;
		SEL_PRECIS.Items.AddRange(new object[11] {
			"Default",
			"String",
			"Character",
			"Stroke",
			"TrueType",
			"Device",
			"Raster",
			"TrueTypeOnly",
			"Outline",
			"ScreenOutline",
			"PostScriptOnly"});
		SEL_PRECIS.Location = new global::System.Drawing.Point(4, 90);
		SEL_PRECIS.Name = "SEL_PRECIS";
		SEL_PRECIS.Size = new global::System.Drawing.Size(200, 20);
		SEL_PRECIS.TabIndex = 3;
		SEL_QUALITY.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		SEL_QUALITY.FormattingEnabled = true;
		SEL_QUALITY.Items.AddRange(new object[7] {
			"Default",
			"Draft",
			"Proof",
			"NonAntiAliased",
			"AntiAliased",
			"Cleartype",
			"CleartypeNatural"});
		SEL_QUALITY.Location = new global::System.Drawing.Point(4, 114);
		SEL_QUALITY.Name = "SEL_QUALITY";
		SEL_QUALITY.Size = new global::System.Drawing.Size(200, 20);
		SEL_QUALITY.TabIndex = 4;
		SEL_SCRIPT2.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		SEL_SCRIPT2.FormattingEnabled = true;
		SEL_SCRIPT2.Location = new global::System.Drawing.Point(4, 42);
		SEL_SCRIPT2.Name = "SEL_SCRIPT2";
		SEL_SCRIPT2.Size = new global::System.Drawing.Size(200, 20);
		SEL_SCRIPT2.TabIndex = 1;
		grpStyle.Controls.Add(CHK_ITALIC);
		grpStyle.Controls.Add(CHK_UNDERLINE);
		grpStyle.Controls.Add(CHK_STRIKE);
		grpStyle.Location = new global::System.Drawing.Point(4, 166);
		grpStyle.Name = "GRP_3";
		grpStyle.Size = new global::System.Drawing.Size(80, 80);
		grpStyle.TabIndex = 2;
		grpStyle.TabStop = false;
		CHK_ITALIC.AutoSize = true;
		CHK_ITALIC.Location = new global::System.Drawing.Point(4, 14);
		CHK_ITALIC.Name = "CHK_ITALIC";
		CHK_ITALIC.Size = new global::System.Drawing.Size(49, 16);
		CHK_ITALIC.TabIndex = 0;
		CHK_ITALIC.Text = "Italic";
		CHK_ITALIC.UseVisualStyleBackColor = true;
		CHK_UNDERLINE.AutoSize = true;
		CHK_UNDERLINE.Location = new global::System.Drawing.Point(4, 36);
		CHK_UNDERLINE.Name = "CHK_UNDERLINE";
		CHK_UNDERLINE.Size = new global::System.Drawing.Size(72, 16);
		CHK_UNDERLINE.TabIndex = 1;
		CHK_UNDERLINE.Text = "Underline";
		CHK_UNDERLINE.UseVisualStyleBackColor = true;
		CHK_STRIKE.AutoSize = true;
		CHK_STRIKE.Location = new global::System.Drawing.Point(4, 58);
		CHK_STRIKE.Name = "CHK_STRIKE";
		CHK_STRIKE.Size = new global::System.Drawing.Size(54, 16);
		CHK_STRIKE.TabIndex = 2;
		CHK_STRIKE.Text = "Strike";
		CHK_STRIKE.UseVisualStyleBackColor = true;
		grpMetrics.Controls.Add(LBL_HEIGHT);
		grpMetrics.Controls.Add(NUM_HEIGHT);
		grpMetrics.Controls.Add(NUM_WIDTH);
		grpMetrics.Controls.Add(NUM_ESCAPEMENT);
		grpMetrics.Controls.Add(NUM_EXTRASPACE);
		grpMetrics.Controls.Add(LBL_WIDTH);
		grpMetrics.Controls.Add(LBL_EXTRASPACE);
		grpMetrics.Controls.Add(LBL_ESCAPEMENT);
		grpMetrics.Location = new global::System.Drawing.Point(90, 166);
		grpMetrics.Name = "GRP_4";
		grpMetrics.Size = new global::System.Drawing.Size(300, 80);
		grpMetrics.TabIndex = 3;
		grpMetrics.TabStop = false;
		LBL_HEIGHT.AutoSize = true;
		LBL_HEIGHT.Location = new global::System.Drawing.Point(4, 18);
		LBL_HEIGHT.Name = "LBL_HEIGHT";
		LBL_HEIGHT.Size = new global::System.Drawing.Size(38, 12);
		LBL_HEIGHT.TabIndex = 40;
		LBL_HEIGHT.Text = "Height";
		LBL_HEIGHT.UseMnemonic = false;
		NUM_HEIGHT.Location = new global::System.Drawing.Point(50, 14);
		NUM_HEIGHT.Maximum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			0});
		NUM_HEIGHT.Minimum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			-2147483648});
		NUM_HEIGHT.Name = "NUM_HEIGHT";
		NUM_HEIGHT.Size = new global::System.Drawing.Size(70, 19);
		NUM_HEIGHT.TabIndex = 0;
		NUM_HEIGHT.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
		NUM_HEIGHT.ThousandsSeparator = true;
		NUM_WIDTH.Location = new global::System.Drawing.Point(50, 37);
		NUM_WIDTH.Maximum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			0});
		NUM_WIDTH.Minimum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			-2147483648});
		NUM_WIDTH.Name = "NUM_WIDTH";
		NUM_WIDTH.Size = new global::System.Drawing.Size(70, 19);
		NUM_WIDTH.TabIndex = 1;
		NUM_WIDTH.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
		NUM_WIDTH.ThousandsSeparator = true;
		NUM_ESCAPEMENT.Location = new global::System.Drawing.Point(220, 37);
		NUM_ESCAPEMENT.Maximum = new global::System.Decimal(new int[4] {
			3599,
			0,
			0,
			0});
		NUM_ESCAPEMENT.Minimum = new global::System.Decimal(new int[4] {
			3599,
			0,
			0,
			-2147483648});
		NUM_ESCAPEMENT.Name = "NUM_ESCAPEMENT";
		NUM_ESCAPEMENT.Size = new global::System.Drawing.Size(70, 19);
		NUM_ESCAPEMENT.TabIndex = 3;
		NUM_ESCAPEMENT.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
		NUM_ESCAPEMENT.ThousandsSeparator = true;
		NUM_EXTRASPACE.Location = new global::System.Drawing.Point(220, 14);
		NUM_EXTRASPACE.Maximum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			0});
		NUM_EXTRASPACE.Minimum = new global::System.Decimal(new int[4] {
			1024,
			0,
			0,
			-2147483648});
		NUM_EXTRASPACE.Name = "NUM_EXTRASPACE";
		NUM_EXTRASPACE.Size = new global::System.Drawing.Size(70, 19);
		NUM_EXTRASPACE.TabIndex = 2;
		NUM_EXTRASPACE.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
		NUM_EXTRASPACE.ThousandsSeparator = true;
		LBL_WIDTH.AutoSize = true;
		LBL_WIDTH.Location = new global::System.Drawing.Point(4, 40);
		LBL_WIDTH.Name = "LBL_WIDTH";
		LBL_WIDTH.Size = new global::System.Drawing.Size(33, 12);
		LBL_WIDTH.TabIndex = 41;
		LBL_WIDTH.Text = "Width";
		LBL_WIDTH.UseMnemonic = false;
		LBL_EXTRASPACE.AutoSize = true;
		LBL_EXTRASPACE.Location = new global::System.Drawing.Point(138, 18);
		LBL_EXTRASPACE.Name = "LBL_EXTRASPACE";
		LBL_EXTRASPACE.Size = new global::System.Drawing.Size(67, 12);
		LBL_EXTRASPACE.TabIndex = 42;
		LBL_EXTRASPACE.Text = "Extra Space";
		LBL_EXTRASPACE.UseMnemonic = false;
		LBL_ESCAPEMENT.AutoSize = true;
		LBL_ESCAPEMENT.Location = new global::System.Drawing.Point(138, 40);
		LBL_ESCAPEMENT.Name = "LBL_ESCAPEMENT";
		LBL_ESCAPEMENT.Size = new global::System.Drawing.Size(67, 12);
		LBL_ESCAPEMENT.TabIndex = 43;
		LBL_ESCAPEMENT.Text = "Escapement";
		LBL_ESCAPEMENT.UseMnemonic = false;
		pnlSample.AutoScroll = true;
		pnlSample.Controls.Add(PIC_SAMPLE);
		pnlSample.Location = new global::System.Drawing.Point(4, 315);
		pnlSample.Name = "PNL_SAMPLE";
		pnlSample.Size = new global::System.Drawing.Size(376, 115);
		pnlSample.TabIndex = 45;
		PIC_SAMPLE.BackColor = global::System.Drawing.Color.White;
		PIC_SAMPLE.Location = new global::System.Drawing.Point(0, 0);
		PIC_SAMPLE.Name = "PIC_SAMPLE";
		PIC_SAMPLE.Size = new global::System.Drawing.Size(376, 380);
		PIC_SAMPLE.TabIndex = 45;
		PIC_SAMPLE.TabStop = false;
		TXT_SAMPLE.Location = new global::System.Drawing.Point(4, 256);
		TXT_SAMPLE.Name = "TXT_SAMPLE";
		TXT_SAMPLE.Size = new global::System.Drawing.Size(150, 19);
		TXT_SAMPLE.TabIndex = 4;
		TXT_SAMPLE.Text = "Sample";
		BTN_OK.Location = new global::System.Drawing.Point(235, 254);
		BTN_OK.Name = "BTN_OK";
		BTN_OK.Size = new global::System.Drawing.Size(70, 23);
		BTN_OK.TabIndex = 6;
		BTN_OK.Text = "OK";
		BTN_OK.UseVisualStyleBackColor = true;
		BTN_OK.Click += new global::System.EventHandler(BTN_OK_Click);
		BTN_CANCEL.Location = new global::System.Drawing.Point(310, 254);
		BTN_CANCEL.Name = "BTN_CANCEL";
		BTN_CANCEL.Size = new global::System.Drawing.Size(70, 23);
		BTN_CANCEL.TabIndex = 7;
		BTN_CANCEL.Text = "Cancel";
		BTN_CANCEL.UseVisualStyleBackColor = true;
		BTN_CANCEL.Click += new global::System.EventHandler(BTN_CANCEL_Click);
		BTN_DRAW.Location = new global::System.Drawing.Point(160, 254);
		BTN_DRAW.Name = "BTN_DRAW";
		BTN_DRAW.Size = new global::System.Drawing.Size(70, 23);
		BTN_DRAW.TabIndex = 5;
		BTN_DRAW.Text = "Draw";
		BTN_DRAW.UseVisualStyleBackColor = true;
		BTN_DRAW.Click += new global::System.EventHandler(BTN_DRAW_Click);
		LBL_SIZE.AutoSize = true;
		LBL_SIZE.Location = new global::System.Drawing.Point(4, 285);
		LBL_SIZE.Name = "LBL_SIZE";
		LBL_SIZE.Size = new global::System.Drawing.Size(0, 12);
		LBL_SIZE.TabIndex = 46;
		LBL_SIZE.UseMnemonic = false;
		this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new global::System.Drawing.Size(404, 441);
		this.Controls.Add(LBL_SIZE);
		this.Controls.Add(pnlSample);
		this.Controls.Add(grpMetrics);
		this.Controls.Add(grpStyle);
		this.Controls.Add(grpFont);
		this.Controls.Add(BTN_DRAW);
		this.Controls.Add(BTN_OK);
		this.Controls.Add(grpFilter);
		this.Controls.Add(BTN_CANCEL);
		this.Controls.Add(TXT_SAMPLE);
		this.Font = new global::System.Drawing.Font("MS UI Gothic", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		this.Name = "Hlp_Font";
		grpFilter.ResumeLayout(false);
		grpFont.ResumeLayout(false);
		grpStyle.ResumeLayout(false);
		grpStyle.PerformLayout();
		grpMetrics.ResumeLayout(false);
		grpMetrics.PerformLayout();
		((global::System.ComponentModel.ISupportInitialize)(NUM_HEIGHT)).EndInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_WIDTH)).EndInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_ESCAPEMENT)).EndInit();
		((global::System.ComponentModel.ISupportInitialize)(NUM_EXTRASPACE)).EndInit();
		pnlSample.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)(PIC_SAMPLE)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
		
	}
	/// <summary>
	/// Refills the names with those passing the four filters, keeping the chosen one when it passes.
	/// </summary>
	private void SEL_CHG(object sender, global::System.EventArgs e) {
		object name = SEL_NAME.SelectedItem;
		SEL_NAME.Items.Clear();
		// Filter indices become the values passed to face_names. Pitch 2 - i gives Variable 2 and
		// Fixed 1. Family (i + 1) << 4, where the addition binds first, gives Roman 16 up to
		// Decorative 80. Type 4 >> i gives TrueType 4, Device 2 and Raster 1.
		SEL_NAME.Items.AddRange(fnt_list.face_names(SEL_SCRIPT.SelectedItems.Cast<string>().ToList(), SEL_PF_LO.SelectedIndices.Cast<int>().Select(i => 2 - i).ToList(),
			SEL_PF_HI.SelectedIndices.Cast<int>().Select(i => i + 1 << 4).ToList(), SEL_TYPE.SelectedIndices.Cast<int>().Select(i => 4 >> i).ToList()));
		// A name that no longer passes the filters falls back to the first name; with no names
		// left the index stays -1.
		int index = name == null ? -1 : SEL_NAME.Items.IndexOf(name);
		SEL_NAME.SelectedIndex = index < 0 && SEL_NAME.Items.Count > 0 ? 0 : index;
		// Setting -1 onto an already empty selection raises no change event, so the handler is
		// called directly to empty the script list.
		if ( SEL_NAME.SelectedIndex < 0 ) { SEL_CHG2(sender, e); }
	}
	private void SEL_CHG2(object sender, global::System.EventArgs e) {
		SEL_SCRIPT2.Items.Clear();
		if ( SEL_NAME.SelectedItem == null ) { return; }
		SEL_SCRIPT2.Items.AddRange(fnt_list.face_scripts((string)SEL_NAME.SelectedItem));
		// Selects the first script so get_logfont has an entry; each name change drops the
		// previous script choice.
		SEL_SCRIPT2.SelectedIndex = 0;
	}
	/// <summary>
	/// The LOGFONT of the dialog's settings, or null with no face chosen.
	/// </summary>
	private global::LOGFONT get_logfont() {
		global::fuinneog_class_font_t.font_entry entry = SEL_SCRIPT2.SelectedItem as global::fuinneog_class_font_t.font_entry;
		if ( entry == null ) { return null; }
		return new global::LOGFONT {
			// Escapement also sets orientation. Weight is 100 per list step, from Default 0 to
			// Heavy 900. Precision and quality are the list indices taken as they stand.
			lfHeight = (int)NUM_HEIGHT.Value,
			lfWidth = (int)NUM_WIDTH.Value,
			lfEscapement = (int)NUM_ESCAPEMENT.Value,
			lfOrientation = (int)NUM_ESCAPEMENT.Value,
			lfWeight = 100 * SEL_WEIGHT.SelectedIndex,
			lfItalic = (byte)(CHK_ITALIC.Checked ? 1 : 0),
			lfUnderline = (byte)(CHK_UNDERLINE.Checked ? 1 : 0),
			lfStrikeOut = (byte)(CHK_STRIKE.Checked ? 1 : 0),
			lfCharSet = entry.lf.lfCharSet,
			lfOutPrecision = (byte)SEL_PRECIS.SelectedIndex,
			lfQuality = (byte)SEL_QUALITY.SelectedIndex,
			lfPitchAndFamily = entry.lf.lfPitchAndFamily,
			lfFaceName = entry.lf.lfFaceName};
	}
	/// <summary>
	/// Draws the sample as GDI would with the LOGFONT and the extra space, centred and turned about
	/// the sample's centre; lfOutPrecision has no GDI+ counterpart and is not drawn.
	/// </summary>
	private void BTN_DRAW_Click(object sender, global::System.EventArgs e) {
		global::LOGFONT lf = get_logfont();
		if ( lf == null ) { return; }
		// Indexed by lfQuality, in the list order of SEL_QUALITY; both ClearType entries map to
		// the same hint.
		global::System.Drawing.Text.TextRenderingHint[] hints = new global::System.Drawing.Text.TextRenderingHint[7] {
			global::System.Drawing.Text.TextRenderingHint.SystemDefault,
			global::System.Drawing.Text.TextRenderingHint.SingleBitPerPixel,
			global::System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
			global::System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit,
			global::System.Drawing.Text.TextRenderingHint.AntiAlias,
			global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
			global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit};
		int extra = (int)NUM_EXTRASPACE.Value;
		global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(PIC_SAMPLE.Width, PIC_SAMPLE.Height);
		using ( global::System.Drawing.Font font = fnt_list.get_font(lf) )
		using ( global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(bitmap) )
		using ( global::System.Drawing.StringFormat format = new global::System.Drawing.StringFormat(global::System.Drawing.StringFormat.GenericTypographic) ) {
			// Keeps trailing spaces in measured widths so that a space character still advances
			// the pen.
			format.FormatFlags |= global::System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
			graphics.Clear(global::System.Drawing.Color.White);
			graphics.TextRenderingHint = hints[lf.lfQuality];
			// Horizontal scale that makes the mean width of the 52 letters equal |lfWidth|. For
			// example, lfWidth 8 with the letters measuring 312 gives 8 * 52 / 312 = 1.33; 0 keeps
			// the natural width.
			float scale = lf.lfWidth == 0 ? 1f : global::System.Math.Abs(lf.lfWidth) * 52f / graphics.MeasureString("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ", font, global::System.Drawing.PointF.Empty, format).Width;
			string text = TXT_SAMPLE.Text;
			// Each character's advance is its scaled width plus the extra space; their sum is the
			// line width used for centring.
			float[] advance = text.Select(c => graphics.MeasureString(c.ToString(), font, global::System.Drawing.PointF.Empty, format).Width * scale + extra).ToArray();
			global::System.Drawing.SizeF size = new global::System.Drawing.SizeF(advance.Sum(), graphics.MeasureString(text, font, global::System.Drawing.PointF.Empty, format).Height);
			graphics.TranslateTransform(bitmap.Width / 2f, bitmap.Height / 2f);
			// Escapement counts tenths of a degree counterclockwise while GDI+ rotates clockwise,
			// so 900 becomes -90 degrees.
			graphics.RotateTransform(-lf.lfEscapement / 10f);
			float x = -size.Width / 2f;
			for ( int i = 0; i < text.Length; i++ ) {
				// Saving and restoring the state stops each character's offset and scale from
				// adding up across the loop.
				global::System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
				graphics.TranslateTransform(x, -size.Height / 2f);
				graphics.ScaleTransform(scale, 1f);
				graphics.DrawString(text[i].ToString(), font, global::System.Drawing.Brushes.Black, 0f, 0f, format);
				graphics.Restore(state);
				x += advance[i];
			}
			// Shows the laid-out size before rotation, rounded to whole pixels.
			LBL_SIZE.Text = string.Format("{0} x {1}", (int)global::System.Math.Round(size.Width), (int)global::System.Math.Round(size.Height));
		}
		if ( bmp_sample != null ) { bmp_sample.Dispose(); }
		bmp_sample = bitmap;
		PIC_SAMPLE.Image = bmp_sample;
	}
	/// <summary>
	/// Without a chosen face nothing happens and the dialog stays open.
	/// </summary>
	private void BTN_OK_Click(object sender, global::System.EventArgs e) {
		global::LOGFONT lf = get_logfont();
		if ( lf == null ) { return; }
		lf_select = lf;
		n_extraspace = (int)NUM_EXTRASPACE.Value;
		DialogResult = global::System.Windows.Forms.DialogResult.OK;
		Close();
	}
	/// <summary>
	/// Leaves lf_select and n_extraspace unchanged.
	/// </summary>
	private void BTN_CANCEL_Click(object sender, global::System.EventArgs e) {
		Close();
	}
	/// <summary>
	/// Members are disposed only on explicit disposal; base disposal sits in finally so it runs
	/// even if member disposal throws.
	/// </summary>
	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing) { if ( disposing ) { try { DisposeMembers();
	} finally { base.Dispose(true); } } else { base.Dispose(false); } }
}
