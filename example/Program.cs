using System;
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
      default:
        Console.WriteLine("usage: Example.exe calendar|datetime|color|font");
        return 1;
    }
  }
}
