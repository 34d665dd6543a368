namespace Calnoza.WinForms
{
  public class ListItemHelper<T> : ListItemHelperBase<string, T>
  {
    public ListItemHelper(string text, T payload)
      : base(text, payload)
    {
    }
  }
}
