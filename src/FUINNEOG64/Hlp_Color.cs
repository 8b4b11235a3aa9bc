/*
 * A colour-picking dialog. The palette list chooses a palette, which cls_col draws into
 * bmp_palette, shown in a scrolling panel. Moving the mouse over any picture only reports the
 * colour under the pointer in the text box. Clicking makes that colour current through
 * pic_set_color, which moves the RGB spins under b_setting, redraws the swatch and the work1
 * shades, and pushes the colour into the history strip when Store is checked. Editing a spin
 * redraws the same views without touching the history. The corner buttons draw work2 from the spin
 * colour, and OK returns the spin colour in col_select.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace FUINNEOG64
{
  internal partial class Hlp_Color : Form
  {
    /// <summary>
    /// Holds the palette, work1 and work2 bitmaps that the picture boxes display, and is disposed
    /// with the form.
    /// </summary>
    private fuinneog_class_color_t cls_col;
    private ListBox LST_PALETTE;
    private NumericUpDown NUM_R;
    private NumericUpDown NUM_G;
    private NumericUpDown NUM_B;
    private PictureBox PIC_PALETTE;
    private PictureBox PIC_SELECT;
    private PictureBox PIC_WORK1;
    private PictureBox PIC_WORK2;
    private PictureBox PIC_WORK3;
    private TextBox TXT_COLOR;
    private CheckBox CHK_WORK3;
    /// <summary>
    /// The history strip, the same size as PIC_WORK3, so mouse coordinates index it directly; it
    /// starts filled with ControlDark.
    /// </summary>
    private Bitmap bmp_work3;
    /// <summary>
    /// The selection swatch, the same size as PIC_SELECT and cleared to the current colour.
    /// </summary>
    private Bitmap bmp_work4;
    private IContainer components;
    /// <summary>
    /// The colour chosen, set by OK and read by the caller.
    /// </summary>
    internal Color col_select;
    /// <summary>
    /// Set while pic_set_color moves the spins, so that NUM_ValueChanged leaves the colour alone.
    /// </summary>
    private bool b_setting;

    public Hlp_Color()
    {
      this.InitializeComponent();
      this.cls_col = new fuinneog_class_color_t();
      // Created after InitializeComponent because the sizes come from the picture boxes.
      this.bmp_work3 = new Bitmap(this.PIC_WORK3.Width, this.PIC_WORK3.Height);
      using (Graphics graphics = Graphics.FromImage(this.bmp_work3))
        graphics.Clear(SystemColors.ControlDark);
      this.bmp_work4 = new Bitmap(this.PIC_SELECT.Width, this.PIC_SELECT.Height);
      this.PIC_WORK1.Image = this.cls_col.bmp_work1;
      this.PIC_WORK2.Image = this.cls_col.bmp_work2;
      this.PIC_WORK3.Image = this.bmp_work3;
      this.PIC_SELECT.Image = this.bmp_work4;
      this.LST_PALETTE.Items.AddRange(this.cls_col.palette_names);
      // Moving the index from -1 to 0 raises SelectedIndexChanged, which draws the first palette;
      // palette_names must not be empty or this assignment throws.
      this.LST_PALETTE.SelectedIndex = 0;
      // The spins start at 0, so they already agree with black; using pic_show_color keeps black
      // out of the history.
      this.pic_show_color(Color.Black);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // The picture boxes point at these bitmaps, so they are disposed only here, with the
          // form.
          this.bmp_work3?.Dispose();
          this.bmp_work4?.Dispose();
          this.cls_col?.Dispose();
          this.components?.Dispose();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.LST_PALETTE = new ListBox();
      this.NUM_R = new NumericUpDown();
      this.NUM_G = new NumericUpDown();
      this.NUM_B = new NumericUpDown();
      this.PIC_WORK1 = new PictureBox();
      this.PIC_SELECT = new PictureBox();
      this.PIC_WORK2 = new PictureBox();
      this.PIC_WORK3 = new PictureBox();
      this.TXT_COLOR = new TextBox();
      this.CHK_WORK3 = new CheckBox();
      Button button1 = new Button();
      Button button2 = new Button();
      Panel panel = new Panel();
      Label label = new Label();
      this.PIC_PALETTE = new PictureBox();
      panel.SuspendLayout();
      ((ISupportInitialize) this.PIC_PALETTE).BeginInit();
      this.NUM_R.BeginInit();
      this.NUM_G.BeginInit();
      this.NUM_B.BeginInit();
      ((ISupportInitialize) this.PIC_WORK1).BeginInit();
      ((ISupportInitialize) this.PIC_SELECT).BeginInit();
      ((ISupportInitialize) this.PIC_WORK2).BeginInit();
      ((ISupportInitialize) this.PIC_WORK3).BeginInit();
      this.SuspendLayout();
      label.AutoSize = true;
      label.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      label.Location = new Point(2, 292);
      label.Name = "LBL_RGB";
      label.Size = new Size(29, 14);
      label.TabIndex = 100;
      label.Text = "RGB";
      panel.AutoScroll = true;
      panel.Controls.Add(this.PIC_PALETTE);
      panel.Location = new Point(180, 2);
      panel.Name = "PNL_PALETTE";
      panel.Size = new Size(260, 260);
      panel.TabIndex = 102;
      this.PIC_PALETTE.Location = new Point(0, 0);
      this.PIC_PALETTE.Margin = new Padding(0);
      this.PIC_PALETTE.Name = "PIC_PALETTE";
      this.PIC_PALETTE.Size = new Size(256, 256);
      this.PIC_PALETTE.TabIndex = 0;
      this.PIC_PALETTE.TabStop = false;
      this.PIC_PALETTE.MouseClick += new MouseEventHandler(this.PIC_PALETTE_MouseClick);
      this.PIC_PALETTE.MouseMove += new MouseEventHandler(this.PIC_PALETTE_MouseMove);
      button1.Location = new Point(2, 134);
      button1.Name = "BTN_WK1";
      button1.Size = new Size(20, 20);
      button1.TabIndex = 1;
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler(this.BTN_WK1_Click);
      button2.Location = new Point(150, 134);
      button2.Name = "BTN_WK2";
      button2.Size = new Size(20, 20);
      button2.TabIndex = 2;
      button2.UseVisualStyleBackColor = true;
      button2.Click += new EventHandler(this.BTN_WK2_Click);
      Button button3 = new Button();
      Button button4 = new Button();
      button3.Location = new Point(2, 242);
      button3.Name = "BTN_WK3";
      button3.Size = new Size(20, 20);
      button3.TabIndex = 3;
      button3.UseVisualStyleBackColor = true;
      button3.Click += new EventHandler(this.BTN_WK3_Click);
      button4.Location = new Point(150, 242);
      button4.Name = "BTN_WK4";
      button4.Size = new Size(20, 20);
      button4.TabIndex = 4;
      button4.UseVisualStyleBackColor = true;
      button4.Click += new EventHandler(this.BTN_WK4_Click);
      Button button5 = new Button();
      Button button6 = new Button();
      button5.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      button5.Location = new Point(328, 290);
      button5.Name = "BTN_OK";
      button5.Size = new Size(55, 20);
      button5.TabIndex = 9;
      button5.Text = "OK";
      button5.UseVisualStyleBackColor = true;
      button5.Click += new EventHandler(this.BTN_OK_Click);
      button6.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      button6.Location = new Point(388, 290);
      button6.Name = "BTN_CANCEL";
      button6.Size = new Size(55, 20);
      button6.TabIndex = 10;
      button6.Text = "Cancel";
      button6.UseVisualStyleBackColor = true;
      button6.Click += new EventHandler(this.BTN_CANCEL_Click);
      this.LST_PALETTE.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.LST_PALETTE.FormattingEnabled = true;
      this.LST_PALETTE.ItemHeight = 14;
      this.LST_PALETTE.Location = new Point(2, 2);
      this.LST_PALETTE.Name = "LST_PALETTE";
      this.LST_PALETTE.Size = new Size(170, 60);
      this.LST_PALETTE.TabIndex = 0;
      this.LST_PALETTE.SelectedIndexChanged += new EventHandler(this.LST_PALETTE_SelectedIndexChanged);
      this.NUM_R.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.NUM_R.Location = new Point(52, 290);
      this.NUM_R.Maximum = new Decimal(new int[4]
      {
        byte.MaxValue,
        0,
        0,
        0
      });
      this.NUM_R.Name = "NUM_R";
      this.NUM_R.Size = new Size(44, 20);
      this.NUM_R.TabIndex = 6;
      this.NUM_R.TextAlign = HorizontalAlignment.Right;
      this.NUM_R.ValueChanged += new EventHandler(this.NUM_ValueChanged);
      this.NUM_G.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.NUM_G.Location = new Point(102, 290);
      this.NUM_G.Maximum = new Decimal(new int[4]
      {
        byte.MaxValue,
        0,
        0,
        0
      });
      this.NUM_G.Name = "NUM_G";
      this.NUM_G.Size = new Size(44, 20);
      this.NUM_G.TabIndex = 7;
      this.NUM_G.TextAlign = HorizontalAlignment.Right;
      this.NUM_G.ValueChanged += new EventHandler(this.NUM_ValueChanged);
      this.NUM_B.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.NUM_B.Location = new Point(152, 290);
      this.NUM_B.Maximum = new Decimal(new int[4]
      {
        byte.MaxValue,
        0,
        0,
        0
      });
      this.NUM_B.Name = "NUM_B";
      this.NUM_B.Size = new Size(44, 20);
      this.NUM_B.TabIndex = 8;
      this.NUM_B.TextAlign = HorizontalAlignment.Right;
      this.NUM_B.ValueChanged += new EventHandler(this.NUM_ValueChanged);
      this.PIC_WORK1.BackColor = SystemColors.ControlDark;
      this.PIC_WORK1.Location = new Point(22, 68);
      this.PIC_WORK1.Name = "PIC_WORK1";
      this.PIC_WORK1.Size = new Size(128, 64);
      this.PIC_WORK1.TabIndex = 104;
      this.PIC_WORK1.TabStop = false;
      this.PIC_WORK1.MouseClick += new MouseEventHandler(this.PIC_WORK1_MouseClick);
      this.PIC_WORK1.MouseMove += new MouseEventHandler(this.PIC_WORK1_MouseMove);
      this.PIC_SELECT.BackColor = SystemColors.ControlDark;
      this.PIC_SELECT.Location = new Point(202, 290);
      this.PIC_SELECT.Name = "PIC_SELECT";
      this.PIC_SELECT.Size = new Size(56, 20);
      this.PIC_SELECT.TabIndex = 103;
      this.PIC_SELECT.TabStop = false;
      this.PIC_SELECT.MouseClick += new MouseEventHandler(this.PIC_SELECT_MouseClick);
      this.PIC_SELECT.MouseMove += new MouseEventHandler(this.PIC_SELECT_MouseMove);
      this.PIC_WORK2.BackColor = SystemColors.ControlDark;
      this.PIC_WORK2.Location = new Point(22, 134);
      this.PIC_WORK2.Name = "PIC_WORK2";
      this.PIC_WORK2.Size = new Size(128, 128);
      this.PIC_WORK2.TabIndex = 105;
      this.PIC_WORK2.TabStop = false;
      this.PIC_WORK2.MouseClick += new MouseEventHandler(this.PIC_WORK2_MouseClick);
      this.PIC_WORK2.MouseMove += new MouseEventHandler(this.PIC_WORK2_MouseMove);
      this.PIC_WORK3.BackColor = SystemColors.ControlDark;
      this.PIC_WORK3.Location = new Point(68, 268);
      this.PIC_WORK3.Name = "PIC_WORK3";
      this.PIC_WORK3.Size = new Size(374, 20);
      this.PIC_WORK3.TabIndex = 106;
      this.PIC_WORK3.TabStop = false;
      this.PIC_WORK3.MouseClick += new MouseEventHandler(this.PIC_WORK3_MouseClick);
      this.PIC_WORK3.MouseMove += new MouseEventHandler(this.PIC_WORK3_MouseMove);
      this.TXT_COLOR.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.TXT_COLOR.Location = new Point(2, 312);
      this.TXT_COLOR.Name = "TXT_COLOR";
      this.TXT_COLOR.ReadOnly = true;
      this.TXT_COLOR.Size = new Size(440, 20);
      this.TXT_COLOR.TabIndex = 107;
      this.TXT_COLOR.TabStop = false;
      this.CHK_WORK3.AutoSize = true;
      this.CHK_WORK3.Checked = true;
      this.CHK_WORK3.CheckState = CheckState.Checked;
      this.CHK_WORK3.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.CHK_WORK3.Location = new Point(2, 268);
      this.CHK_WORK3.Name = "CHK_WORK3";
      this.CHK_WORK3.Size = new Size(52, 18);
      this.CHK_WORK3.TabIndex = 5;
      this.CHK_WORK3.Text = "Store";
      this.CHK_WORK3.UseVisualStyleBackColor = true;
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(446, 335);
      this.Controls.Add(this.CHK_WORK3);
      this.Controls.Add(this.TXT_COLOR);
      this.Controls.Add(this.PIC_WORK3);
      this.Controls.Add(this.PIC_WORK2);
      this.Controls.Add(this.PIC_WORK1);
      this.Controls.Add(this.PIC_SELECT);
      this.Controls.Add(panel);
      this.Controls.Add(label);
      this.Controls.Add(button6);
      this.Controls.Add(button5);
      this.Controls.Add(button4);
      this.Controls.Add(button3);
      this.Controls.Add(button2);
      this.Controls.Add(button1);
      this.Controls.Add(this.NUM_B);
      this.Controls.Add(this.NUM_G);
      this.Controls.Add(this.NUM_R);
      this.Controls.Add(this.LST_PALETTE);
      this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Margin = new Padding(3, 4, 3, 4);
      this.Name = nameof (Hlp_Color);
      panel.ResumeLayout(false);
      ((ISupportInitialize) this.PIC_PALETTE).EndInit();
      this.NUM_R.EndInit();
      this.NUM_G.EndInit();
      this.NUM_B.EndInit();
      ((ISupportInitialize) this.PIC_WORK1).EndInit();
      ((ISupportInitialize) this.PIC_SELECT).EndInit();
      ((ISupportInitialize) this.PIC_WORK2).EndInit();
      ((ISupportInitialize) this.PIC_WORK3).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void pic_display_palette()
    {
      this.cls_col.draw_palette((ulong) this.LST_PALETTE.SelectedIndex);
      // Resizing the box to the palette bitmap lets the 260×260 auto-scrolling panel scroll to a
      // larger palette.
      this.PIC_PALETTE.Size = this.cls_col.bmp_palette.Size;
      this.PIC_PALETTE.Image = this.cls_col.bmp_palette;
      using (Graphics graphics = Graphics.FromImage(this.PIC_PALETTE.Image))
        graphics.DrawImage(this.cls_col.bmp_palette, 0, 0);
      this.PIC_PALETTE.Refresh();
    }

    private void LST_PALETTE_SelectedIndexChanged(object sender, EventArgs e) => this.pic_display_palette();

    private void PIC_SELECT_MouseClick(object sender, MouseEventArgs e)
    {
      Color pixel = this.bmp_work4.GetPixel(e.X, e.Y);
      this.pic_set_color(pixel);
    }

    private void PIC_PALETTE_MouseClick(object sender, MouseEventArgs e)
    {
      Color pixel;
      // Reads one pixel from a temporary copy of the palette image, which is disposed at once.
      using (Bitmap bitmap = new Bitmap(this.PIC_PALETTE.Image))
        pixel = bitmap.GetPixel(e.X, e.Y);
      this.pic_set_color(pixel);
    }

    private void PIC_WORK1_MouseClick(object sender, MouseEventArgs e)
    {
      Color pixel = this.cls_col.bmp_work1.GetPixel(e.X, e.Y);
      this.pic_set_color(pixel);
    }

    private void PIC_WORK2_MouseClick(object sender, MouseEventArgs e)
    {
      Color pixel = this.cls_col.bmp_work2.GetPixel(e.X, e.Y);
      this.pic_set_color(pixel);
    }

    /// <summary>
    /// The MouseMove handlers only report the colour and never change the spins or the history.
    /// </summary>
    private void PIC_SELECT_MouseMove(object sender, MouseEventArgs e)
    {
      Color pixel = this.bmp_work4.GetPixel(e.X, e.Y);
      this.pic_display_color(pixel);
    }

    private void PIC_PALETTE_MouseMove(object sender, MouseEventArgs e)
    {
      Color pixel;
      using (Bitmap bitmap = new Bitmap(this.PIC_PALETTE.Image))
        pixel = bitmap.GetPixel(e.X, e.Y);
      this.pic_display_color(pixel);
    }

    private void PIC_WORK1_MouseMove(object sender, MouseEventArgs e)
    {
      Color pixel = this.cls_col.bmp_work1.GetPixel(e.X, e.Y);
      this.pic_display_color(pixel);
    }

    private void PIC_WORK2_MouseMove(object sender, MouseEventArgs e)
    {
      Color pixel = this.cls_col.bmp_work2.GetPixel(e.X, e.Y);
      this.pic_display_color(pixel);
    }

    private void PIC_WORK3_MouseMove(object sender, MouseEventArgs e)
    {
      Color pixel = this.bmp_work3.GetPixel(e.X, e.Y);
      this.pic_display_color(pixel);
    }

    private void PIC_WORK3_MouseClick(object sender, MouseEventArgs e)
    {
      Color pixel = this.bmp_work3.GetPixel(e.X, e.Y);
      this.pic_set_color(pixel);
    }

    /// <summary>
    /// The indices are reused, once in hex and once in decimal: (255,128,0) gives "#FF8000  R=255
    /// G=128 B=0".
    /// </summary>
    private void pic_display_color(Color col) => this.TXT_COLOR.Text = string.Format("#{0:X2}{1:X2}{2:X2}  R={0} G={1} B={2}", col.R, col.G, col.B);

    /// <summary>
    /// Makes the colour current and, with Store checked, keeps it at the left of the history.
    /// </summary>
    private void pic_set_color(Color col)
    {
      // Each Value assignment can raise ValueChanged. Without the flag, going from black to
      // (10,20,30) would redraw (10,0,0) and then (10,20,0) first.
      this.b_setting = true;
      this.NUM_R.Value = col.R;
      this.NUM_G.Value = col.G;
      this.NUM_B.Value = col.B;
      this.b_setting = false;
      this.pic_show_color(col);
      if (!this.CHK_WORK3.Checked)
        return;
      // The strip is drawn onto itself, so a snapshot is shifted 20 px right. The strip is 374 px
      // wide, which holds 18 whole slots plus 14 px, and older colours fall off the right edge.
      using (Bitmap bitmap = (Bitmap) this.bmp_work3.Clone())
      {
        using (Graphics graphics = Graphics.FromImage(this.bmp_work3))
        {
          graphics.DrawImageUnscaled(bitmap, 20, 0);
          using (SolidBrush solidBrush = new SolidBrush(col))
            graphics.FillRectangle(solidBrush, 0, 0, 20, this.bmp_work3.Height);
        }
      }
      // The bitmap changed in place, so the box must repaint to show it.
      this.PIC_WORK3.Refresh();
    }

    /// <summary>
    /// Shows the colour in the selection swatch, the shades and the text box.
    /// </summary>
    private void pic_show_color(Color col)
    {
      using (Graphics graphics = Graphics.FromImage(this.bmp_work4))
        graphics.Clear(col);
      this.cls_col.draw_work1(col);
      this.PIC_SELECT.Refresh();
      this.PIC_WORK1.Refresh();
      this.pic_display_color(col);
    }

    /// <summary>
    /// The spins run from 0 to 255, so the int casts always give valid FromArgb arguments; alpha is
    /// 255.
    /// </summary>
    private Color num_color() => Color.FromArgb((int) this.NUM_R.Value, (int) this.NUM_G.Value, (int) this.NUM_B.Value);

    private void NUM_ValueChanged(object sender, EventArgs e)
    {
      if (this.b_setting)
        return;
      // A user edit redraws the views but never enters the history.
      this.pic_show_color(this.num_color());
    }

    private void pic_display_work2(ulong corner)
    {
      // Uses the spin colour, not any colour the mouse is only hovering over.
      this.cls_col.draw_work2(corner, this.num_color());
      this.PIC_WORK2.Refresh();
    }

    /// <summary>
    /// The four buttons sit at the top-left, top-right, bottom-left and bottom-right of PIC_WORK2
    /// and pass 0 to 3 in that order.
    /// </summary>
    private void BTN_WK1_Click(object sender, EventArgs e) => this.pic_display_work2(0UL);

    private void BTN_WK2_Click(object sender, EventArgs e) => this.pic_display_work2(1UL);

    private void BTN_WK3_Click(object sender, EventArgs e) => this.pic_display_work2(2UL);

    private void BTN_WK4_Click(object sender, EventArgs e) => this.pic_display_work2(3UL);

    private void BTN_OK_Click(object sender, EventArgs e)
    {
      // The spins always hold the last clicked or edited colour, so that is what OK returns.
      this.col_select = this.num_color();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Closes without touching col_select.
    /// </summary>
    private void BTN_CANCEL_Click(object sender, EventArgs e) => this.Close();
  }
}
