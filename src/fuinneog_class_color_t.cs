using System;
using System.Drawing;

/// <summary>
/// The palette and work bitmaps of Hlp_Color: the palette shown in PIC_PALETTE, the shades of the
/// current colour in PIC_WORK1 and the blend of four corner colours in PIC_WORK2.
/// </summary>
internal class fuinneog_class_color_t : IDisposable
{
  internal readonly string[] palette_names = new string[2] { "Hue", "Web safe" };
  internal Bitmap bmp_palette;
  internal Bitmap bmp_work1 = new Bitmap(128, 64);
  internal Bitmap bmp_work2 = new Bitmap(128, 128);
  /// <summary>
  /// Top-left, top-right, bottom-left and bottom-right, the places of BTN_WK1..4.
  /// </summary>
  private readonly Color[] col_corner = new Color[4] { Color.White, Color.Red, Color.Black, Color.Blue };

  internal fuinneog_class_color_t() => this.draw_work2();

  /// <summary>
  /// Any index other than a palette's, -1 as ulong.MaxValue among them, draws a blank palette.
  /// </summary>
  internal void draw_palette(ulong index)
  {
    this.bmp_palette?.Dispose();
    if (index == 0UL)
    {
      this.bmp_palette = new Bitmap(256, 256);
      for (int x = 0; x < 256; ++x)
      {
        Color hue = fuinneog_class_color_t.hue_color(x * 6.0 / 256.0);
        for (int y = 0; y < 256; ++y)
          this.bmp_palette.SetPixel(x, y, y < 128 ? fuinneog_class_color_t.mix(Color.White, hue, y, 128) : fuinneog_class_color_t.mix(hue, Color.Black, y - 128, 127));
      }
    }
    else if (index == 1UL)
    {
      this.bmp_palette = new Bitmap(18 * 16, 12 * 16);
      using (Graphics graphics = Graphics.FromImage(this.bmp_palette))
      {
        for (int i = 0; i < 216; ++i)
        {
          using (SolidBrush brush = new SolidBrush(Color.FromArgb(i / 36 * 51, i / 6 % 6 * 51, i % 6 * 51)))
            graphics.FillRectangle(brush, i % 18 * 16, i / 18 * 16, 16, 16);
        }
      }
    }
    else
    {
      this.bmp_palette = new Bitmap(256, 256);
      using (Graphics graphics = Graphics.FromImage(this.bmp_palette))
        graphics.Clear(SystemColors.Control);
    }
  }

  /// <summary>
  /// Across: black, the colour at the middle, white. Down: each shade toward the grey of its own
  /// brightness.
  /// </summary>
  internal void draw_work1(Color col)
  {
    for (int x = 0; x < 128; ++x)
    {
      Color shade = x < 64 ? fuinneog_class_color_t.mix(Color.Black, col, x, 64) : fuinneog_class_color_t.mix(col, Color.White, x - 64, 63);
      int level = (shade.R * 299 + shade.G * 587 + shade.B * 114) / 1000;
      Color grey = Color.FromArgb(level, level, level);
      for (int y = 0; y < 64; ++y)
        this.bmp_work1.SetPixel(x, y, fuinneog_class_color_t.mix(shade, grey, y, 63));
    }
  }

  /// <summary>
  /// Puts the colour into corner 0..3 and redraws the blend.
  /// </summary>
  internal void draw_work2(ulong corner, Color col)
  {
    this.col_corner[corner] = col;
    this.draw_work2();
  }

  private void draw_work2()
  {
    for (int x = 0; x < 128; ++x)
    {
      Color top = fuinneog_class_color_t.mix(this.col_corner[0], this.col_corner[1], x, 127);
      Color bottom = fuinneog_class_color_t.mix(this.col_corner[2], this.col_corner[3], x, 127);
      for (int y = 0; y < 128; ++y)
        this.bmp_work2.SetPixel(x, y, fuinneog_class_color_t.mix(top, bottom, y, 127));
    }
  }

  /// <summary>
  /// The colour step/steps of the way from a to b.
  /// </summary>
  private static Color mix(Color a, Color b, int step, int steps) => Color.FromArgb(a.R + (b.R - a.R) * step / steps, a.G + (b.G - a.G) * step / steps, a.B + (b.B - a.B) * step / steps);

  /// <summary>
  /// The pure colour of a hue given in sixths of the circle, 0 to 6.
  /// </summary>
  private static Color hue_color(double hue)
  {
    int sextant = (int) hue;
    int up = (int) ((hue - sextant) * 255.0);
    int down = 255 - up;
    switch (sextant)
    {
      case 0: return Color.FromArgb(255, up, 0);
      case 1: return Color.FromArgb(down, 255, 0);
      case 2: return Color.FromArgb(0, 255, up);
      case 3: return Color.FromArgb(0, down, 255);
      case 4: return Color.FromArgb(up, 0, 255);
      default: return Color.FromArgb(255, 0, down);
    }
  }

  public void Dispose()
  {
    this.bmp_palette?.Dispose();
    this.bmp_work1.Dispose();
    this.bmp_work2.Dispose();
  }
}
