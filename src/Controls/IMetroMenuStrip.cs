using System.Drawing;
using System.Windows.Forms;

// Summary:
//     Generic methods for a strip menu item
namespace MetroFramework.Controls
{
  /// <summary>
  /// The strip and its items both add entries through this, so submenus nest with the same call.
  /// </summary>
  public interface IMetroMenuStrip
  {
    MetroToolStripMenuItem AddItem(string text, Image img = null, ToolStripItemImageScaling imageScaling = ToolStripItemImageScaling.SizeToFit);
  }
}
