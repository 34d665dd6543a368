namespace Calnoza.WinForms
{
  // A user control a translation check can step through, view by view.
  public interface IucTranslationCheck
  {
    int GetNumTranslationViews();
    void ShowTranslationView(int view);
  }
}
