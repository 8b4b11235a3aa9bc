/*
 * A small modal date dialog built around a month calendar. OK copies the calendar's selection into
 * dt_select, sets DialogResult to OK and closes, so the caller should read dt_select only after an
 * OK result. Cancel just closes and leaves dt_select as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace FUINNEOG64
{
  internal partial class Hlp_Calender : Form
  {
    private MonthCalendar DLG_CALENDER;
    private IContainer components;
    /// <summary>
    /// The date picked, set by OK and read by the caller.
    /// </summary>
    internal DateTime dt_select;

    public Hlp_Calender() => this.InitializeComponent();

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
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
      this.DLG_CALENDER = new MonthCalendar();
      Button button1 = new Button();
      Button button2 = new Button();
      this.SuspendLayout();
      button1.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      button1.Location = new Point(144, 164);
      button1.Name = "BTN_CANCEL";
      button1.Size = new Size(55, 20);
      button1.TabIndex = 2;
      button1.Text = "Cancel";
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler(this.BTN_CANCEL_Click);
      button2.Font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      button2.Location = new Point(84, 164);
      button2.Name = "BTN_OK";
      button2.Size = new Size(55, 20);
      button2.TabIndex = 1;
      button2.Text = "OK";
      button2.UseVisualStyleBackColor = true;
      button2.Click += new EventHandler(this.BTN_OK_Click);
      this.DLG_CALENDER.Location = new Point(0, 2);
      this.DLG_CALENDER.Margin = new Padding(10, 11, 10, 11);
      this.DLG_CALENDER.Name = "DLG_CALENDER";
      this.DLG_CALENDER.TabIndex = 0;
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(199, 185);
      this.Controls.Add(button1);
      this.Controls.Add(button2);
      this.Controls.Add(this.DLG_CALENDER);
      this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Margin = new Padding(3, 4, 3, 4);
      this.Name = nameof (Hlp_Calender);
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }

    private void BTN_OK_Click(object sender, EventArgs e)
    {
      // Only SelectionStart is read, so if a range of days is selected the caller gets its first
      // day.
      this.dt_select = this.DLG_CALENDER.SelectionStart;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void BTN_CANCEL_Click(object sender, EventArgs e) => this.Close();
  }
}
