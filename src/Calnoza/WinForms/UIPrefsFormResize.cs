namespace Calnoza.WinForms
{
  // How UserInterfacePrefsMgr.RememberForm treats a form's geometry.
  public enum UIPrefsFormResize
  {
    Default,            // size and position are restored and saved
    NoResize,           // position only; the designed size is kept
    NoResizeNoRemember, // geometry is neither restored nor saved, only remembered fields are
  }
}
