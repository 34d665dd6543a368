using System.Collections;

namespace Calnoza.WinForms
{
  // A list or combo box entry: shows Text, carries Payload.
  public class ListItemHelperBase<TText, TPayload>
  {
    public ListItemHelperBase(TText text, TPayload payload)
    {
      Text = text;
      Payload = payload;
    }

    public TText Text { get; private set; }

    public TPayload Payload { get; private set; }

    public override string ToString()
    {
      return Text == null ? "" : Text.ToString();
    }

    // Index of the first entry carrying payload, or -1.
    public static int FindInList(IList items, TPayload payload)
    {
      for (int i = 0; i < items.Count; i++)
      {
        ListItemHelperBase<TText, TPayload> item = items[i] as ListItemHelperBase<TText, TPayload>;
        if (item != null && Equals(item.Payload, payload))
        {
          return i;
        }
      }
      return -1;
    }
  }
}
