/*
 * Builds a shortcut menu painted by MetroToolStripRenderer, which is set in the constructor.
 * AddItem and AddSeparator append entries to Items and return them, so callers can attach handlers
 * or add nested items. Keyboard input is consumed before the base handlers see it, and
 * CloseContextMenu can stop the menu from closing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MetroFramework.Drawing;
namespace MetroFramework.Controls
{
  // Summary:
  //     Represents a shortcut menu.
  public class MetroContextMenuStrip : ContextMenuStrip, IMetroMenuStrip
  {
    public const int kImageSize = 24;

    public bool CloseContextMenu { get; set; } = true;

    public MetroContextMenuStrip()
    {
      Renderer = new MetroToolStripRenderer();
    }

    public MetroToolStripMenuItem AddItem(string text, Image img = null,
      ToolStripItemImageScaling imageScaling = ToolStripItemImageScaling.SizeToFit)
    {
      // Every item gets a 24x24 bitmap even without an image, so item text lines up; with a null
      // img the canvas stays blank.
      var canvas = new Bitmap(kImageSize, kImageSize);
      if (img != null)
      {
        using (var g = Graphics.FromImage(canvas))
        {
          g.SmoothingMode = SmoothingMode.AntiAlias;
          if (imageScaling == ToolStripItemImageScaling.SizeToFit)
          {
            // SizeToFit draws the image at 16x16 with a 4-pixel margin on each side (4+16+4=24);
            // any other scaling stretches it over the full 24x24.
            g.DrawImage(img, 4, 4, 16, 16);
          }
          else
          {
            g.DrawImage(img, 0, 0, kImageSize, kImageSize);
          }
        }
      }

      var item = new MetroToolStripMenuItem(text, canvas);

      item.ImageAlign = ContentAlignment.MiddleLeft;
      // None keeps the prepared canvas at its own size instead of letting the strip rescale it.
      item.ImageScaling = ToolStripItemImageScaling.None;
      Items.Add(item);
      return item;
    }

    public ToolStripSeparator AddSeparator()
    {
      var s = new ToolStripSeparator();
      Items.Add(s);
      return s;
    }

    /// <summary>
    /// Key presses, key downs and key ups are all marked handled without calling the base handlers.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      e.Handled = true;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      e.Handled = true;
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      e.Handled = true;
    }

    protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
    {
      e.IsInputKey = false;
    }

    protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
    {
      // While CloseContextMenu is false, every close request is cancelled, whatever its reason.
      e.Cancel = !CloseContextMenu;
      base.OnClosing(e);
    }
  }
}
