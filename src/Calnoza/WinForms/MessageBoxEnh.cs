using System.Windows.Forms;

namespace Calnoza.WinForms
{
  // MessageBox owned by the main form, from whichever thread; before the main form is shown (or
  // after it is gone) the box is kept on top, so a splash screen cannot hide it.
  public static class MessageBoxEnh
  {
    public static DialogResult Show(string text)
    {
      return Show(text, AppUtils.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.None);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      Form owner = AppUtils.MainForm;
      if (owner != null && !owner.IsDisposed && owner.Visible)
      {
        if (owner.InvokeRequired)
        {
          return (DialogResult)owner.Invoke(new System.Func<DialogResult>(() => Show(text, caption, buttons, icon)));
        }
        return MessageBox.Show(owner, text, caption, buttons, icon);
      }
      using (Form topMost = new Form { TopMost = true, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen })
      {
        return MessageBox.Show(topMost, text, caption, buttons, icon);
      }
    }
  }
}
