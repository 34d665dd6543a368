namespace Calnoza.WinForms
{
  public static class Language
  {
    // Text in the current language. The program's own text is its default language and it ships
    // no translations of these texts, so every language gets the text as written.
    public static string vt(string text)
    {
      return text;
    }
  }
}
