/*
 * Checks the colour dialog by driving its controls inside the modal loop through the DialogTests
 * helpers. It also checks fuinneog_class_color_t on its own by reading pixels of its bitmaps. The
 * expected pixels follow from the integer arithmetic of mix and hue_color, so a change to rounding
 * or to bitmap sizes shows up here first.
 */
using System.Drawing;
using System.Windows.Forms;
using FUINNEOG64;
using Xunit;
using static DialogTests;

public class ColorTests
{
  [Fact]
  public void Color_job_previews_sets_stores_blends_and_hands_the_colour_to_the_caller()
  {
    using (Hlp_Color dialog = new Hlp_Color())
    {
      DialogResult result = show(dialog, () =>
      {
        PictureBox palette = find<PictureBox>(dialog, "PIC_PALETTE");
        find<ListBox>(dialog, "LST_PALETTE").SelectedIndex = 1;
        // The web-safe palette is 18 by 12 swatches of 16 pixels: 288 by 192.
        Assert.Equal(new Size(288, 192), palette.Size);
        Assert.True(find<Panel>(dialog, "PNL_PALETTE").HorizontalScroll.Visible);
        // Swatch 3 of the web-safe palette is #000099.
        mouse(palette, "OnMouseMove", 3 * 16 + 2, 2);
        // Hovering only previews the colour: the text changes but NUM_B keeps 0 until the click
        // below. Swatch i=3 gives R=3/36*51=0, G=3/6%6*51=0 and B=3%6*51=153.
        Assert.Equal("#000099  R=0 G=0 B=153", find<TextBox>(dialog, "TXT_COLOR").Text);
        Assert.Equal(0m, find<NumericUpDown>(dialog, "NUM_B").Value);
        mouse(palette, "OnMouseClick", 3 * 16 + 2, 2);
        Assert.Equal(153m, find<NumericUpDown>(dialog, "NUM_B").Value);
        Assert.Equal(Color.FromArgb(0, 0, 153), pixel(dialog, "PIC_SELECT", 0, 0));
        // Column 64 of the shades is mix(col, White, 0, 63), the colour itself, and row 0 leaves
        // it unmixed.
        Assert.Equal(Color.FromArgb(0, 0, 153), pixel(dialog, "PIC_WORK1", 64, 0));
        Assert.Equal(Color.FromArgb(0, 0, 153), pixel(dialog, "PIC_WORK3", 0, 0));
        find<NumericUpDown>(dialog, "NUM_R").Value = 255m;
        Assert.Equal("#FF0099  R=255 G=0 B=153", find<TextBox>(dialog, "TXT_COLOR").Text);
        Assert.Equal(Color.FromArgb(255, 0, 153), pixel(dialog, "PIC_SELECT", 0, 0));
        // Editing a channel changes the selection, but the history strip still holds the clicked
        // colour.
        Assert.Equal(Color.FromArgb(0, 0, 153), pixel(dialog, "PIC_WORK3", 0, 0));
        press(dialog, "BTN_WK4");
        // Corner 3 is bottom-right, so pixel (127,127) is mix(c2, c3, 127, 127), exactly c3.
        Assert.Equal(Color.FromArgb(255, 0, 153), pixel(dialog, "PIC_WORK2", 127, 127));
        press(dialog, "BTN_OK");
      });
      Assert.Equal(DialogResult.OK, result);
      Assert.Equal(Color.FromArgb(255, 0, 153), dialog.col_select);
    }
  }

  [Fact]
  public void History_keeps_the_newest_at_the_left_only_while_store_is_checked()
  {
    using (Hlp_Color dialog = new Hlp_Color())
    {
      show(dialog, () =>
      {
        Color empty = pixel(dialog, "PIC_WORK3", 0, 0);
        PictureBox blend = find<PictureBox>(dialog, "PIC_WORK2");
        // Pixel (127,0) of the blend is corner 1, red, and (0,127) is corner 2, black. The slots
        // asserted below are 20 pixels wide, newest on the left.
        mouse(blend, "OnMouseClick", 127, 0);
        mouse(blend, "OnMouseClick", 0, 127);
        Assert.Equal(Color.FromArgb(0, 0, 0), pixel(dialog, "PIC_WORK3", 19, 0));
        Assert.Equal(Color.FromArgb(255, 0, 0), pixel(dialog, "PIC_WORK3", 20, 0));
        Assert.Equal(empty, pixel(dialog, "PIC_WORK3", 40, 0));
        // With storing unchecked, picking the red history slot sets the colour but adds no entry,
        // so slot 0 stays black.
        find<CheckBox>(dialog, "CHK_WORK3").Checked = false;
        mouse(find<PictureBox>(dialog, "PIC_WORK3"), "OnMouseClick", 25, 5);
        Assert.Equal(255m, find<NumericUpDown>(dialog, "NUM_R").Value);
        Assert.Equal(Color.FromArgb(0, 0, 0), pixel(dialog, "PIC_WORK3", 0, 0));
        dialog.Close();
      });
    }
  }

  [Fact]
  public void Palettes_draw_hue_web_safe_or_blank()
  {
    using (fuinneog_class_color_t colors = new fuinneog_class_color_t())
    {
      colors.draw_palette(0UL);
      // At x=0, hue_color(0) is red. Row 0 is pure white, row 128 is the hue and row 255 is
      // mix(hue, Black, 127, 127), black.
      Assert.Equal(Color.FromArgb(255, 255, 255), colors.bmp_palette.GetPixel(0, 0));
      Assert.Equal(Color.FromArgb(255, 0, 0), colors.bmp_palette.GetPixel(0, 128));
      Assert.Equal(Color.FromArgb(0, 0, 0), colors.bmp_palette.GetPixel(0, 255));
      // Column 128 gives hue 128*6/256 = 3.0, sextant 3, down = 255, so the colour is (0,255,255).
      Assert.Equal(Color.FromArgb(0, 255, 255), colors.bmp_palette.GetPixel(128, 128));
      colors.draw_palette(1UL);
      Assert.Equal(new Size(288, 192), colors.bmp_palette.Size);
      // Pixel (111,15) lies in swatch 6: R = 6/36*51 = 0, G = 6/6%6*51 = 51, B = 6%6*51 = 0.
      Assert.Equal(Color.FromArgb(0, 51, 0), colors.bmp_palette.GetPixel(6 * 16 + 15, 15));
      // Pixel (287,191) is in column 17, row 11, swatch 11*18+17 = 215. That index gives 5*51 =
      // 255 on every channel.
      Assert.Equal(Color.FromArgb(255, 255, 255), colors.bmp_palette.GetPixel(287, 191));
      colors.draw_palette(ulong.MaxValue);
      Assert.Equal(new Size(256, 256), colors.bmp_palette.Size);
      // The pixels are compared by ToArgb because Color equality also compares whether a colour is
      // named, and SystemColors.Control is named.
      Assert.Equal(SystemColors.Control.ToArgb(), colors.bmp_palette.GetPixel(200, 200).ToArgb());
    }
  }

  [Fact]
  public void Shades_run_black_colour_white_and_down_to_the_grey_of_equal_brightness()
  {
    using (fuinneog_class_color_t colors = new fuinneog_class_color_t())
    {
      colors.draw_work1(Color.FromArgb(200, 100, 0));
      Assert.Equal(Color.FromArgb(0, 0, 0), colors.bmp_work1.GetPixel(0, 0));
      Assert.Equal(Color.FromArgb(100, 50, 0), colors.bmp_work1.GetPixel(32, 0));
      Assert.Equal(Color.FromArgb(200, 100, 0), colors.bmp_work1.GetPixel(64, 0));
      Assert.Equal(Color.FromArgb(255, 255, 255), colors.bmp_work1.GetPixel(127, 0));
      // At (64,63) the brightness is (200*299 + 100*587 + 0)/1000 = 118, and row 63 is fully that
      // grey.
      Assert.Equal(Color.FromArgb(118, 118, 118), colors.bmp_work1.GetPixel(64, 63));
    }
  }

  [Fact]
  public void Blend_mixes_the_four_corners_and_a_corner_takes_a_new_colour()
  {
    using (fuinneog_class_color_t colors = new fuinneog_class_color_t())
    {
      colors.draw_work2(2UL, Color.FromArgb(0, 255, 0));
      Assert.Equal(Color.FromArgb(255, 255, 255), colors.bmp_work2.GetPixel(0, 0));
      Assert.Equal(Color.FromArgb(255, 0, 0), colors.bmp_work2.GetPixel(127, 0));
      Assert.Equal(Color.FromArgb(0, 255, 0), colors.bmp_work2.GetPixel(0, 127));
      Assert.Equal(Color.FromArgb(0, 0, 255), colors.bmp_work2.GetPixel(127, 127));
      // mix(White, Green, 64, 127) gives R = 255 + (-16320)/127 = 255 - 128 = 127, because integer
      // division truncates toward zero.
      Assert.Equal(Color.FromArgb(127, 255, 127), colors.bmp_work2.GetPixel(0, 64));
      // mix(Green, Blue, 64, 127) gives G = 255 - 128 = 127 but B = 16320/127 = 128: the same
      // truncation rounds the two channels apart.
      Assert.Equal(Color.FromArgb(0, 127, 128), colors.bmp_work2.GetPixel(64, 127));
    }
  }
}
