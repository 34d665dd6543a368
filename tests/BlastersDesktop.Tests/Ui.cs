using System.Linq;
using System.Windows.Forms;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// Reaching the controls and menu items of the program's windows, as a user would click them.
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void ClickMenu(Form form, string caption)
        {
            FindMenu(form).Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Text == caption).PerformClick();
            Application.DoEvents();
        }

        private static MenuStrip FindMenu(Control control)
        {
            return control as MenuStrip ?? control.Controls.Cast<Control>().Select(FindMenu).FirstOrDefault(m => m != null);
        }
    }
}
