using System;
using System.Drawing;
using System.Windows.Forms;
using FUINNEOG64;

/// <summary>
/// Opens the dialog named on the command line and, after OK, prints its result on one line.
/// </summary>
internal static class Program
{
  [STAThread]
  private static int Main(string[] args)
  {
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
            Console.WriteLine("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
          }
        }
        return 0;
      default:
        Console.WriteLine("usage: Example.exe calendar|datetime|color|font");
        return 1;
    }
  }
}
