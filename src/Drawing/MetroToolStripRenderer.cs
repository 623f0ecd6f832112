using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Drawing
{
  // Summary:
  //     Paints a menu flat: solid colours where the professional renderer paints gradients
  //     and bevels.
  public class MetroToolStripRenderer : ToolStripProfessionalRenderer
  {
    private static readonly Color BackColor = Color.FromArgb(242, 242, 242);
    private static readonly Color AccentColor = Color.FromArgb(0, 174, 219);
    private static readonly Color BorderColor = Color.FromArgb(204, 204, 204);

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
      Fill(e.Graphics, BackColor, e.AffectedBounds);
    }

    protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
    {
      // The margin takes the strip's colour, so blank canvases and icons share one plain column.
      Fill(e.Graphics, BackColor, e.AffectedBounds);
    }

    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
      if (e.Item.Selected && e.Item.Enabled)
      {
        Fill(e.Graphics, AccentColor, new Rectangle(Point.Empty, e.Item.Size));
      }
      else
      {
        base.OnRenderMenuItemBackground(e);
      }
    }

    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
      using (var pen = new Pen(BorderColor))
      {
        e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
      }
    }

    private static void Fill(Graphics g, Color color, Rectangle bounds)
    {
      using (var brush = new SolidBrush(color))
      {
        g.FillRectangle(brush, bounds);
      }
    }
  }
}
