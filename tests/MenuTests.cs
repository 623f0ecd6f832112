/*
 * Checks MetroContextMenuStrip and its entries with xUnit facts: order and nesting of AddItem and
 * AddSeparator, the CloseContextMenu veto on closing, suppression of keyboard input, and the
 * colours painted for a selected entry and the margin. AssertAddItem takes any IMetroMenuStrip, so
 * a strip and a single entry are held to the same image rules.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;
using Xunit;

namespace MetroFramework.Tests
{
  public class MenuTests
  {
    [Fact]
    public void StripAddItemGivesEachEntryItsOwnCanvas()
    {
      var menu = new MetroContextMenuStrip();
      AssertAddItem(menu, menu.Items);
    }

    [Fact]
    public void EntryAddItemBuildsANestedSubmenu()
    {
      var menu = new MetroContextMenuStrip();
      IMetroMenuStrip entry = menu.AddItem("Entry");
      var sub = entry.AddItem("Sub");
      AssertAddItem(sub, sub.DropDownItems);
      // Casting the entry exposes the submenu in its own DropDownItems, and the single top-level
      // item shows that nested adds leave menu.Items alone.
      Assert.Equal(new[] { sub }, ((MetroToolStripMenuItem)entry).DropDownItems.Cast<ToolStripItem>());
      Assert.Single(menu.Items);
    }

    [Fact]
    public void AddSeparatorAppendsToStripAndEntry()
    {
      var menu = new MetroContextMenuStrip();
      var entry = menu.AddItem("Entry");
      // The separator goes to index 1 because the entry added first sits at index 0. The entry's
      // drop-down starts empty, so its separator lands at index 0.
      Assert.Same(menu.AddSeparator(), menu.Items[1]);
      Assert.Same(entry.AddSeparator(), entry.DropDownItems[0]);
    }

    [Fact]
    public void CloseIsCancelledWhileCloseContextMenuIsFalse()
    {
      var menu = new MetroContextMenuStrip { CloseContextMenu = false };
      menu.AddItem("Entry");
      bool? seen = null;
      // Each close attempt records e.Cancel, so seen is true while CloseContextMenu is false and
      // false once it is set to true.
      menu.Closing += (s, e) => seen = e.Cancel;
      menu.Show(Point.Empty);
      menu.Close();
      Assert.True(menu.Visible);
      Assert.True(seen);
      menu.CloseContextMenu = true;
      menu.Close();
      Assert.False(menu.Visible);
      Assert.False(seen);
    }

    [Fact]
    public void MenuTakesNoKeyboardInput()
    {
      var press = new KeyPressEventArgs('a');
      var down = new KeyEventArgs(Keys.A);
      var up = new KeyEventArgs(Keys.A);
      // IsInputKey starts true, so a false value afterwards shows that the strip cleared it.
      var preview = new PreviewKeyDownEventArgs(Keys.Down) { IsInputKey = true };
      new KeyProbe().Send(press, down, up, preview);
      Assert.True(press.Handled && down.Handled && up.Handled);
      Assert.False(preview.IsInputKey);
    }

    [Fact]
    public void SelectedEntryIsOneSolidAccentAndTheMarginIsTheBackground()
    {
      var menu = new MetroContextMenuStrip();
      var first = menu.AddItem("First");
      var second = menu.AddItem("Second");
      menu.Show(Point.Empty);
      // Only the second entry is selected, so the first entry supplies unselected pixels for
      // comparison.
      second.Select();
      var bitmap = new Bitmap(menu.Width, menu.Height);
      menu.DrawToBitmap(bitmap, new Rectangle(Point.Empty, menu.Size));
      menu.Close();
      var b = second.Bounds;
      // Matching samples near opposite corners of the selected entry show one flat fill. x = 2
      // samples the left margin column, which must equal the inside of the unselected entry.
      var accent = bitmap.GetPixel(b.Right - 3, b.Top + 2);
      var background = bitmap.GetPixel(2, first.Bounds.Top + first.Height / 2);
      Assert.Equal(accent, bitmap.GetPixel(b.Right - 10, b.Bottom - 3));
      Assert.NotEqual(background, accent);
      Assert.Equal(background, bitmap.GetPixel(first.Bounds.Right - 3, first.Bounds.Top + 2));
    }

    private static void AssertAddItem(IMetroMenuStrip parent, ToolStripItemCollection items)
    {
      var icon = new Bitmap(16, 16);
      using (var g = Graphics.FromImage(icon))
      {
        g.Clear(Color.Red);
      }
      var fit = parent.AddItem("Fit", icon);
      var stretch = parent.AddItem("Stretch", icon, ToolStripItemImageScaling.None);
      var blank = parent.AddItem("Blank");
      Assert.Equal(new[] { fit, stretch, blank }, items.Cast<ToolStripItem>());
      foreach (var item in items.Cast<ToolStripItem>())
      {
        // Every entry, with or without an icon, gets a 24x24 canvas and has scaling turned off.
        Assert.Equal(new Size(24, 24), item.Image.Size);
        Assert.Equal(ToolStripItemImageScaling.None, item.ImageScaling);
      }
      // Two blank entries receive distinct canvases, not a shared image.
      Assert.NotSame(blank.Image, parent.AddItem("Blank").Image);
      // Alpha values along the diagonal locate the 16x16 icon. For "Fit", 3 and 20 are transparent
      // while 4 and 19 are opaque, so the icon is centred at offsets 4 to 19. For "Stretch", 1 and
      // 22 are opaque, so the icon covers the canvas. For "Blank", the canvas stays transparent.
      Assert.Equal(new[] { 0, 255, 255, 0 }, Alphas(fit, 3, 4, 19, 20));
      Assert.Equal(new[] { 255, 255 }, Alphas(stretch, 1, 22));
      Assert.Equal(new[] { 0, 0, 0 }, Alphas(blank, 1, 12, 22));
    }

    private static int[] Alphas(ToolStripItem item, params int[] diagonal)
    {
      return diagonal.Select(i => (int)((Bitmap)item.Image).GetPixel(i, i).A).ToArray();
    }

    /// <summary>
    /// The subclass exists only to call the protected key handlers directly with the test's event
    /// args.
    /// </summary>
    private class KeyProbe : MetroContextMenuStrip
    {
      public void Send(KeyPressEventArgs press, KeyEventArgs down, KeyEventArgs up, PreviewKeyDownEventArgs preview)
      {
        OnKeyPress(press);
        OnKeyDown(down);
        OnKeyUp(up);
        OnPreviewKeyDown(preview);
      }
    }
  }
}
