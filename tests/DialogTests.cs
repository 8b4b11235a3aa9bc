/*
 * Holds the helpers that the other test classes import with using static, along with the calendar,
 * date-time and cancel tests. show runs the test's steps inside the dialog's modal loop. The steps
 * must end the dialog themselves with OK, Cancel or Close, or ShowDialog never returns. Parallel
 * runs are turned off for the assembly, so only one modal dialog is open at a time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FUINNEOG64;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DialogTests
{
  /// <summary>
  /// Opens the dialog as a caller does and runs the steps once it is shown.
  /// </summary>
  internal static DialogResult show(Form dialog, Action steps)
  {
    // Shown fires after the form first appears, already inside ShowDialog's message loop, so the
    // steps act on live controls.
    dialog.Shown += (sender, e) => steps();
    return dialog.ShowDialog();
  }

  /// <summary>
  /// The search covers nested containers. An unknown name throws on [0], and a wrong type throws on
  /// the cast.
  /// </summary>
  internal static T find<T>(Form dialog, string name) where T : Control => (T) dialog.Controls.Find(name, true)[0];

  internal static void press(Form dialog, string name) => find<Button>(dialog, name).PerformClick();

  /// <summary>
  /// Raises a mouse event (OnMouseMove, OnMouseClick) on the control, as the pointer would.
  /// </summary>
  internal static void mouse(Control control, string handler, int x, int y) =>
    typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

  /// <summary>
  /// The PictureBox's Image must be a Bitmap, or the cast fails.
  /// </summary>
  internal static Color pixel(Form dialog, string picture, int x, int y) => ((Bitmap) find<PictureBox>(dialog, picture).Image).GetPixel(x, y);

  [Fact]
  public void Calendar_ok_hands_the_picked_day_to_the_caller()
  {
    using (Hlp_Calender dialog = new Hlp_Calender())
    {
      DialogResult result = show(dialog, () =>
      {
        find<MonthCalendar>(dialog, "DLG_CALENDER").SetDate(new DateTime(2024, 2, 29));
        press(dialog, "BTN_OK");
      });
      Assert.Equal(DialogResult.OK, result);
      // Only the date part is compared, so any time that dt_select carries does not matter.
      Assert.Equal(new DateTime(2024, 2, 29), dialog.dt_select.Date);
    }
  }

  [Fact]
  public void DateTime_ok_hands_the_pickers_value_to_the_caller()
  {
    DateTime value = new DateTime(1999, 12, 31, 23, 59, 0);
    using (Hlp_DateTime dialog = new Hlp_DateTime())
    {
      DialogResult result = show(dialog, () =>
      {
        find<DateTimePicker>(dialog, "DLG_DateTime").Value = value;
        press(dialog, "BTN_OK");
      });
      Assert.Equal(DialogResult.OK, result);
      Assert.Equal(value, dialog.dt_select);
    }
  }

  [Fact]
  public void Cancel_closes_every_dialog_with_no_result()
  {
    // Each dialog is disposed after its cancel, and its public field is still read afterwards,
    // below.
    Form[] dialogs = { new Hlp_Calender(), new Hlp_DateTime(), new Hlp_Color(), new Hlp_Font() };
    foreach (Form dialog in dialogs)
    {
      using (dialog)
        Assert.Equal(DialogResult.Cancel, show(dialog, () => press(dialog, "BTN_CANCEL")));
    }
    // A cancelled dialog leaves its result at the default: an empty DateTime, Color.Empty or a
    // null LOGFONT.
    Assert.Equal(default(DateTime), ((Hlp_Calender) dialogs[0]).dt_select);
    Assert.Equal(default(DateTime), ((Hlp_DateTime) dialogs[1]).dt_select);
    Assert.True(((Hlp_Color) dialogs[2]).col_select.IsEmpty);
    Assert.Null(((Hlp_Font) dialogs[3]).lf_select);
  }
}
