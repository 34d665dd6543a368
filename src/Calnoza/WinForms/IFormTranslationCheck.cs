using System.Drawing;

namespace Calnoza.WinForms
{
  // A form a translation check can open: it shows each view 0..n-1 for its layout only, without
  // loading data, and is placed, hidden and closed by the check.
  public interface IFormTranslationCheck
  {
    int GetNumTranslationViews();
    void ShowTranslationView(int view);
    void Hide();
    void Close();
    Point Location { get; set; }
  }
}
