using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Calnoza.Utils
{
  // Compares by public properties named in a sort expression such as "Archived ASC, PrimaryKey DESC".
  // The first term that differs decides; ASC is the default direction.
  public class DynamicComparer<T> : IComparer<T>
  {
    private readonly List<PropertyInfo> _Properties = new List<PropertyInfo>();
    private readonly List<bool> _Descending = new List<bool>();

    public DynamicComparer(string sortExpression)
    {
      foreach (string term in sortExpression.Split(','))
      {
        string[] parts = term.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        bool descending = parts.Length == 2 && string.Equals(parts[1], "DESC", StringComparison.OrdinalIgnoreCase);
        PropertyInfo property = parts.Length > 0 ? typeof(T).GetProperty(parts[0]) : null;
        if (property == null || parts.Length > 2 || (parts.Length == 2 && !descending && !string.Equals(parts[1], "ASC", StringComparison.OrdinalIgnoreCase)))
        {
          throw new ArgumentException("Invalid sort term '" + term.Trim() + "' for " + typeof(T).Name);
        }
        _Properties.Add(property);
        _Descending.Add(descending);
      }
    }

    public int Compare(T x, T y)
    {
      for (int i = 0; i < _Properties.Count; i++)
      {
        int result = Comparer.Default.Compare(_Properties[i].GetValue(x, null), _Properties[i].GetValue(y, null));
        if (result != 0)
        {
          return _Descending[i] ? -result : result;
        }
      }
      return 0;
    }
  }
}
