// Stand-in for GDI's font enumeration, which this platform lacks. It lists the installed fonts
// through fontconfig (fc-list) and reads what GDI reads from each family's first TrueType or
// OpenType file: the charsets, the PANOSE family and the pitch.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// The fields of GDI's LOGFONT that the font dialog uses.
/// </summary>
internal class LOGFONT
{
  public int lfHeight;
  public int lfWidth;
  public int lfEscapement;
  public int lfOrientation;
  public int lfWeight;
  public byte lfItalic;
  public byte lfUnderline;
  public byte lfStrikeOut;
  public byte lfCharSet;
  public byte lfOutPrecision;
  public byte lfQuality;
  public byte lfPitchAndFamily;
  public string lfFaceName;
}

internal static class gdi32
{
  public const int RASTER_FONTTYPE = 1;
  public const int DEVICE_FONTTYPE = 2;
  public const int TRUETYPE_FONTTYPE = 4;

  /// <summary>
  /// Called once for each font family and each charset it supports.
  /// </summary>
  public delegate void FONTENUMPROC(LOGFONT lf, string script, int font_type);

  /// <summary>
  /// The script of each bit of the OS/2 table's ulCodePageRange1, with its charset.
  /// </summary>
  private static readonly (int bit, byte charset, string script)[] code_pages = new (int, byte, string)[16]
  {
    (0, 0, "Western"), (1, 238, "Central European"), (2, 204, "Cyrillic"), (3, 161, "Greek"),
    (4, 162, "Turkish"), (5, 177, "Hebrew"), (6, 178, "Arabic"), (7, 186, "Baltic"),
    (8, 163, "Vietnamese"), (16, 222, "Thai"), (17, 128, "Japanese"), (18, 134, "CHINESE_GB2312"),
    (19, 129, "Hangul"), (20, 136, "CHINESE_BIG5"), (21, 130, "Johab"), (31, 2, "Symbol")
  };

  public static void EnumFontFamiliesEx(FONTENUMPROC proc)
  {
    ProcessStartInfo start = new ProcessStartInfo("fc-list", "--format \"%{family[0]}\\t%{fontformat}\\t%{spacing}\\t%{index}\\t%{file}\\n\"") { UseShellExecute = false, RedirectStandardOutput = true };
    string listing;
    using (Process process = Process.Start(start))
    {
      listing = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
    }
    IEnumerable<string[]> fonts = listing.Split('\n').Select(line => line.Split('\t')).Where(field => field.Length == 5);
    foreach (IGrouping<string, string[]> family in fonts.OrderBy(field => field[4], StringComparer.Ordinal).GroupBy(field => field[0]).OrderBy(group => group.Key, StringComparer.Ordinal))
    {
      string[] outline = family.FirstOrDefault(field => field[1] == "TrueType" || field[1] == "CFF");
      if (outline != null)
      {
        (uint code_page_range, byte pitch_and_family) = gdi32.read_tables(outline[4], int.Parse(outline[3]));
        foreach ((int bit, byte charset, string script) in gdi32.code_pages.Where(page => (code_page_range >> page.bit & 1U) != 0U))
          proc(new LOGFONT { lfFaceName = family.Key, lfCharSet = charset, lfPitchAndFamily = pitch_and_family }, script, gdi32.TRUETYPE_FONTTYPE);
      }
      else if (family.Any(field => field[1] == "Type 1" || field[1] == "PCF" || field[1] == "BDF"))
      {
        // Spacing 100 is mono and 110 charcell: FIXED_PITCH (1), else VARIABLE_PITCH (2).
        byte pitch = (byte) (family.Any(field => field[2] == "100" || field[2] == "110") ? 1 : 2);
        proc(new LOGFONT { lfFaceName = family.Key, lfCharSet = 0, lfPitchAndFamily = pitch }, "Western", family.Any(field => field[1] == "Type 1") ? gdi32.DEVICE_FONTTYPE : gdi32.RASTER_FONTTYPE);
      }
    }
  }

  /// <summary>
  /// Reads ulCodePageRange1 and the PANOSE family from the OS/2 table and the pitch from the post
  /// table of the font at the index in the file (a collection holds several).
  /// </summary>
  internal static (uint code_page_range, byte pitch_and_family) read_tables(string path, int index)
  {
    byte[] data = File.ReadAllBytes(path);
    int font = gdi32.read_u32(data, 0) == 0x74746366U ? (int) gdi32.read_u32(data, 12 + 4 * index) : 0;
    int os2 = -1, post = -1;
    for (int i = 0, count = gdi32.read_u16(data, font + 4); i < count; ++i)
    {
      int record = font + 12 + 16 * i;
      uint tag = gdi32.read_u32(data, record);
      if (tag == 0x4F532F32U)
        os2 = (int) gdi32.read_u32(data, record + 8);
      else if (tag == 0x706F7374U)
        post = (int) gdi32.read_u32(data, record + 8);
    }
    byte pitch = (byte) (post >= 0 && gdi32.read_u32(data, post + 12) != 0U ? 1 : 2);
    if (os2 < 0)
      return (0U, pitch);
    byte family_type = data[os2 + 32], serif_style = data[os2 + 33], proportion = data[os2 + 35];
    int family = 0;
    if (family_type == 3)
      family = 0x40;
    else if (family_type == 4 || family_type == 5)
      family = 0x50;
    else if (family_type == 2)
      family = proportion == 9 ? 0x30 : serif_style >= 11 && serif_style <= 13 ? 0x20 : 0x10;
    uint code_page_range = gdi32.read_u16(data, os2) >= 1 ? gdi32.read_u32(data, os2 + 78) : 0U;
    return (code_page_range, (byte) (family | pitch));
  }

  private static int read_u16(byte[] data, int offset) => data[offset] << 8 | data[offset + 1];

  private static uint read_u32(byte[] data, int offset) => (uint) (gdi32.read_u16(data, offset) << 16 | gdi32.read_u16(data, offset + 2));
}
