/*
 * Checks the font dialog through its filter lists, name box, numeric fields and Draw, OK and
 * Cancel buttons, inside the modal loop. It relies on particular installed font families being
 * found by the enumeration. names reads the filtered face list, drawn_width reads the size label,
 * and ink measures the dark pixels of the sample. The last test calls get_font directly to check
 * how LOGFONT fields become a Font.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DialogTests;

public class FontTests
{
  /// <summary>
  /// The cast requires every SEL_NAME item to be a string.
  /// </summary>
  private static string[] names(Form dialog) => find<ComboBox>(dialog, "SEL_NAME").Items.Cast<string>().ToArray();

  /// <summary>
  /// Presses Draw and reads the width that LBL_SIZE shows.
  /// </summary>
  private static int drawn_width(Form dialog)
  {
    press(dialog, "BTN_DRAW");
    // LBL_SIZE reads as width, " x ", height, so the first token is the width in pixels.
    return int.Parse(find<Label>(dialog, "LBL_SIZE").Text.Split(' ')[0]);
  }

  /// <summary>
  /// The box around the black pixels of the sample.
  /// </summary>
  private static Rectangle ink(Form dialog)
  {
    Bitmap sample = (Bitmap) find<PictureBox>(dialog, "PIC_SAMPLE").Image;
    // A pixel counts as ink when its red channel is below 128. Every pixel is read once.
    Point[] black = Enumerable.Range(0, sample.Width * sample.Height).Select(i => new Point(i % sample.Width, i / sample.Width)).Where(p => sample.GetPixel(p.X, p.Y).R < 128).ToArray();
    // FromLTRB's right and bottom edges are exclusive, hence the +1. With no dark pixel at all,
    // Min throws.
    return Rectangle.FromLTRB(black.Min(p => p.X), black.Min(p => p.Y), black.Max(p => p.X) + 1, black.Max(p => p.Y) + 1);
  }

  [Fact]
  public void Font_job_filters_chooses_draws_and_hands_the_settings_to_the_caller()
  {
    using (Hlp_Font dialog = new Hlp_Font())
    {
      DialogResult result = show(dialog, () =>
      {
        // Selecting pitch entry 1 leaves only the monospaced face of the pair, not its
        // proportional sibling.
        find<ListBox>(dialog, "SEL_PF_LO").SetSelected(1, true);
        Assert.Contains("DejaVu Sans Mono", names(dialog));
        Assert.DoesNotContain("DejaVu Sans", names(dialog));
        find<ListBox>(dialog, "SEL_PF_LO").ClearSelected();
        find<ComboBox>(dialog, "SEL_NAME").SelectedItem = "DejaVu Serif";
        Assert.Contains("Cyrillic", find<ComboBox>(dialog, "SEL_SCRIPT2").Items.Cast<object>().Select(item => item.ToString()));
        find<NumericUpDown>(dialog, "NUM_HEIGHT").Value = -40m;
        find<ComboBox>(dialog, "SEL_WEIGHT").SelectedIndex = 7;
        find<NumericUpDown>(dialog, "NUM_ESCAPEMENT").Value = 450m;
        find<NumericUpDown>(dialog, "NUM_EXTRASPACE").Value = 5m;
        press(dialog, "BTN_DRAW");
        Assert.Matches(@"^\d+ x \d+$", find<Label>(dialog, "LBL_SIZE").Text);
        Assert.True(ink(dialog).Height > 30);
        press(dialog, "BTN_OK");
      });
      Assert.Equal(DialogResult.OK, result);
      LOGFONT lf = dialog.lf_select;
      Assert.Equal("DejaVu Serif", lf.lfFaceName);
      // Weight entry 7 is expected to give 700. Escapement is in tenths of a degree, and
      // orientation is expected to follow it.
      Assert.Equal(new[] { -40, 700, 450, 450 }, new[] { lf.lfHeight, lf.lfWeight, lf.lfEscapement, lf.lfOrientation });
      // 0x12 is family 0x10 from read_tables for a PANOSE type-2 face with ordinary serifs, ORed
      // with pitch 2, variable.
      Assert.Equal(0x12, lf.lfPitchAndFamily);
      Assert.Equal(5, dialog.n_extraspace);
    }
  }

  [Fact]
  public void Filters_narrow_the_names_keep_the_chosen_one_and_may_pass_none()
  {
    using (Hlp_Font dialog = new Hlp_Font())
    {
      show(dialog, () =>
      {
        ListBox family = find<ListBox>(dialog, "SEL_PF_HI"), type = find<ListBox>(dialog, "SEL_TYPE");
        family.SetSelected(0, true);
        Assert.Contains("DejaVu Serif", names(dialog));
        Assert.DoesNotContain("DejaVu Sans", names(dialog));
        family.ClearSelected();
        ListBox script = find<ListBox>(dialog, "SEL_SCRIPT");
        find<ComboBox>(dialog, "SEL_NAME").SelectedItem = "DejaVu Sans";
        // Selecting the Hebrew script narrows the list, yet SEL_NAME keeps the face already
        // chosen.
        script.SetSelected(script.Items.IndexOf("Hebrew"), true);
        Assert.Equal("DejaVu Sans", find<ComboBox>(dialog, "SEL_NAME").SelectedItem);
        Assert.DoesNotContain("DejaVu Serif", names(dialog));
        // Raster fonts are family don't-care, so no face is both Raster and Script.
        type.SetSelected(2, true);
        family.SetSelected(3, true);
        Assert.Empty(names(dialog));
        Assert.Empty(find<ComboBox>(dialog, "SEL_SCRIPT2").Items);
        // With no face to draw, Draw leaves LBL_SIZE empty and OK keeps the dialog open.
        press(dialog, "BTN_DRAW");
        press(dialog, "BTN_OK");
        Assert.Equal("", find<Label>(dialog, "LBL_SIZE").Text);
        Assert.True(dialog.Visible);
        dialog.Close();
      });
      Assert.Null(dialog.lf_select);
    }
  }

  [Fact]
  public void Draw_turns_by_the_escapement_and_widens_by_the_width_and_extra_space()
  {
    using (Hlp_Font dialog = new Hlp_Font())
    {
      show(dialog, () =>
      {
        find<ComboBox>(dialog, "SEL_NAME").SelectedItem = "DejaVu Sans";
        find<NumericUpDown>(dialog, "NUM_HEIGHT").Value = -30m;
        int width = drawn_width(dialog);
        Rectangle plain = ink(dialog);
        find<NumericUpDown>(dialog, "NUM_ESCAPEMENT").Value = 900m;
        press(dialog, "BTN_DRAW");
        Rectangle turned = ink(dialog);
        // An escapement of 900 turns the sample by 90 degrees, so the ink box swaps width and
        // height within 2 pixels.
        Assert.InRange(turned.Height, plain.Width - 2, plain.Width + 2);
        Assert.InRange(turned.Width, plain.Height - 2, plain.Height + 2);
        find<NumericUpDown>(dialog, "NUM_EXTRASPACE").Value = 10m;
        // The expected 60 is six times the extra space of 10 pixels.
        Assert.Equal(width + 60, drawn_width(dialog));
        // The extra space is reset first so that the next widths depend on lfWidth alone.
        find<NumericUpDown>(dialog, "NUM_EXTRASPACE").Value = 0m;
        find<NumericUpDown>(dialog, "NUM_WIDTH").Value = 20m;
        int narrow = drawn_width(dialog);
        find<NumericUpDown>(dialog, "NUM_WIDTH").Value = 40m;
        // Doubling lfWidth from 20 to 40 is expected to double the drawn width within 1 pixel.
        Assert.InRange(drawn_width(dialog), 2 * narrow - 1, 2 * narrow + 1);
        dialog.Close();
      });
    }
  }

  [Fact]
  public void Logfont_height_weight_flags_and_charset_make_the_font()
  {
    using (fuinneog_class_font_t fonts = new fuinneog_class_font_t())
    {
      using (Font font = fonts.get_font(new LOGFONT { lfFaceName = "DejaVu Sans", lfHeight = -30, lfWeight = 600, lfItalic = 1, lfCharSet = 204 }))
      {
        // A negative lfHeight of -30 becomes a size of 30 in pixel units. Weight 600 meets the
        // bold threshold.
        Assert.Equal(30f, font.Size);
        Assert.Equal(GraphicsUnit.Pixel, font.Unit);
        Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
        Assert.Equal(204, font.GdiCharSet);
      }
      // A positive height is a cell height, scaled by em height over ascent plus descent. Weight
      // 599 stays regular.
      using (Font font = fonts.get_font(new LOGFONT { lfFaceName = "DejaVu Sans", lfHeight = 30, lfWeight = 599, lfUnderline = 1, lfStrikeOut = 1 }))
      {
        FontFamily family = font.FontFamily;
        // Size is compared to three decimal places, since the scaling divides floats.
        Assert.Equal(30f * family.GetEmHeight(font.Style) / (family.GetCellAscent(font.Style) + family.GetCellDescent(font.Style)), font.Size, 3);
        Assert.Equal(FontStyle.Underline | FontStyle.Strikeout, font.Style);
      }
      // A height of 0 falls back to 12 pixels.
      using (Font font = fonts.get_font(new LOGFONT { lfFaceName = "DejaVu Sans" }))
        Assert.Equal(12f, font.Size);
    }
  }
}
