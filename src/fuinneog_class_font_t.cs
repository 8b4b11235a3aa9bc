using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

/// <summary>
/// The font list of Hlp_Font: every entry that EnumFontFamiliesEx reports, one a face and charset.
/// </summary>
internal class fuinneog_class_font_t : IDisposable
{
  internal class font_entry
  {
    internal LOGFONT lf;
    internal string script;
    internal int font_type;

    /// <summary>
    /// SEL_SCRIPT2 shows the entries by their script.
    /// </summary>
    public override string ToString() => this.script;
  }

  private readonly List<font_entry> entries = new List<font_entry>();

  internal fuinneog_class_font_t() => gdi32.EnumFontFamiliesEx((lf, script, font_type) => this.entries.Add(new font_entry { lf = lf, script = script, font_type = font_type }));

  internal string[] script_names() => this.entries.Select(entry => entry.script).Distinct().ToArray();

  /// <summary>
  /// The faces that have an entry matching a selected value in every list with a selection:
  /// scripts by name, pitches and families by their bits of lfPitchAndFamily, types by FontType bit.
  /// </summary>
  internal string[] face_names(ICollection<string> scripts, ICollection<int> pitches, ICollection<int> families, ICollection<int> types)
  {
    return this.entries.Where(entry => (scripts.Count == 0 || scripts.Contains(entry.script))
      && (pitches.Count == 0 || pitches.Contains(entry.lf.lfPitchAndFamily & 0x0F))
      && (families.Count == 0 || families.Contains(entry.lf.lfPitchAndFamily & 0xF0))
      && (types.Count == 0 || types.Any(type => (entry.font_type & type) != 0))).Select(entry => entry.lf.lfFaceName).Distinct().ToArray();
  }

  /// <summary>
  /// The entries of one face, one a script with its charset.
  /// </summary>
  internal font_entry[] face_scripts(string face) => this.entries.Where(entry => entry.lf.lfFaceName == face).ToArray();

  /// <summary>
  /// A negative lfHeight is the em height in pixels, a positive one the cell height, 0 the default
  /// of 12 pixels.
  /// </summary>
  internal Font get_font(LOGFONT lf)
  {
    FontStyle style = (lf.lfWeight >= 600 ? FontStyle.Bold : FontStyle.Regular) | (lf.lfItalic != 0 ? FontStyle.Italic : FontStyle.Regular)
      | (lf.lfUnderline != 0 ? FontStyle.Underline : FontStyle.Regular) | (lf.lfStrikeOut != 0 ? FontStyle.Strikeout : FontStyle.Regular);
    float size = 12f;
    if (lf.lfHeight < 0)
      size = -lf.lfHeight;
    else if (lf.lfHeight > 0)
    {
      using (FontFamily family = new FontFamily(lf.lfFaceName))
        size = (float) lf.lfHeight * family.GetEmHeight(style) / (family.GetCellAscent(style) + family.GetCellDescent(style));
    }
    return new Font(lf.lfFaceName, size, style, GraphicsUnit.Pixel, lf.lfCharSet);
  }

  public void Dispose() => this.entries.Clear();
}
