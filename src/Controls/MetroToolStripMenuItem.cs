/*
 * A menu item that can hold its own submenu. Its AddItem works like MetroContextMenuStrip.AddItem:
 * it builds a 24x24 canvas, draws the image 16x16 inset by 4 pixels for SizeToFit or stretched to
 * fill otherwise, adds the child to DropDownItems and returns it, so menus can be nested level by
 * level.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

// Summary:
//     Represents a ToolStripMenuItem menuitem that is specific to a MetroContextMenuStrip.

namespace MetroFramework.Controls
{
  public class MetroToolStripMenuItem : ToolStripMenuItem, IMetroMenuStrip
  {
    public MetroToolStripMenuItem(string text, Image image) : base(text, image)
    {
      
    }

    public MetroToolStripMenuItem AddItem(string text, Image img = null,
      ToolStripItemImageScaling imageScaling = ToolStripItemImageScaling.SizeToFit)
    {
      var canvas = new Bitmap(MetroContextMenuStrip.kImageSize,
        MetroContextMenuStrip.kImageSize);

      if (img != null)
      {
        using (var g = Graphics.FromImage(canvas))
        {
          g.SmoothingMode = SmoothingMode.AntiAlias;
          if (imageScaling == ToolStripItemImageScaling.SizeToFit)
          {
            g.DrawImage(img, 4, 4, 16, 16);
          }
          else
          {
            g.DrawImage(img, 0, 0, MetroContextMenuStrip.kImageSize,
              MetroContextMenuStrip.kImageSize);
          }
        }
      }

      var item = new MetroToolStripMenuItem(text, canvas);

      item.ImageAlign = ContentAlignment.MiddleLeft;
      // None stops the 24x24 canvas from being rescaled, so the inset drawn above survives.
      item.ImageScaling = ToolStripItemImageScaling.None;
      // Children go into DropDownItems, so this item becomes the parent of a submenu rather than
      // gaining siblings.
      DropDownItems.Add(item);
      return item;
    }

    public ToolStripSeparator AddSeparator()
    {
      var s = new ToolStripSeparator();
      DropDownItems.Add(s);
      return s;
    }
  }
}
