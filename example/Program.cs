/*
 * Main picks a dialog by its single command-line argument, shows it modally and, only when it
 * closes with OK, writes the chosen value to standard output. A date, a date-time, a hex RGB
 * string or the font's LOGFONT fields plus the extra space are printed. A known name returns 0
 * even after Cancel. Anything else prints the usage and returns 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FUINNEOG64;

/// <summary>
/// Opens the dialog named on the command line and, after OK, prints its result on one line.
/// </summary>
internal static class Program
{
  /// <summary>
  /// Windows Forms dialogs run on a single-threaded apartment thread, so Main is marked as one.
  /// </summary>
  [STAThread]
  private static int Main(string[] args)
  {
    // With no arguments or with more than one, the empty string matches no case and falls to the
    // usage branch.
    switch (args.Length == 1 ? args[0] : "")
    {
      case "calendar":
        using (Hlp_Calender dialog = new Hlp_Calender())
        {
          if (dialog.ShowDialog() == DialogResult.OK)
            Console.WriteLine(dialog.dt_select.ToString("yyyy-MM-dd"));
        }
        return 0;
      case "datetime":
        using (Hlp_DateTime dialog = new Hlp_DateTime())
        {
          if (dialog.ShowDialog() == DialogResult.OK)
            Console.WriteLine(dialog.dt_select.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        return 0;
      case "color":
        using (Hlp_Color dialog = new Hlp_Color())
        {
          if (dialog.ShowDialog() == DialogResult.OK)
          {
            Color col = dialog.col_select;
            // X2 gives two upper-case hex digits per channel, so Color.FromArgb(255, 0, 153)
            // prints as #FF0099.
            Console.WriteLine("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
          }
        }
        return 0;
      case "font":
        using (Hlp_Font dialog = new Hlp_Font())
        {
          if (dialog.ShowDialog() == DialogResult.OK)
          {
            LOGFONT lf = dialog.lf_select;
            Console.WriteLine("{0} height={1} width={2} escapement={3} weight={4} italic={5} underline={6} strikeout={7} charset={8} precision={9} quality={10} extraspace={11}",
              lf.lfFaceName, lf.lfHeight, lf.lfWidth, lf.lfEscapement, lf.lfWeight, lf.lfItalic, lf.lfUnderline, lf.lfStrikeOut, lf.lfCharSet, lf.lfOutPrecision, lf.lfQuality, dialog.n_extraspace);
          }
        }
        return 0;
      default:
        // Exit code 1 marks the usage error. The dialog branches above return 0 even after Cancel.
        Console.WriteLine("usage: Example.exe calendar|datetime|color|font");
        return 1;
    }
  }
}
