/*
 * Builds a form whose context menu has three entries and a separator, with a drawn blue 16x16
 * circle as the first entry's icon, and opens that menu at (20, 20) once the form is first shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace MetroFramework.Example
{
  // Summary:
  //     A form whose context menu is a MetroContextMenuStrip, shown as soon as the form is.
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      var form = new Form { Text = "MetroFramework example" };
      var icon = new Bitmap(16, 16);
      using (var g = Graphics.FromImage(icon))
      {
        g.FillEllipse(Brushes.SteelBlue, 0, 0, 16, 16);
      }
      var menu = new MetroContextMenuStrip();
      menu.AddItem("With icon", icon);
      // AddItem returns the new entry, so calling AddItem on that result puts "Submenu entry" in
      // its drop-down.
      menu.AddItem("More").AddItem("Submenu entry");
      menu.AddSeparator();
      menu.AddItem("Close").Click += (s, e) => form.Close();
      form.ContextMenuStrip = menu;
      form.Shown += (s, e) => menu.Show(form, new Point(20, 20));
      Application.Run(form);
    }
  }
}
