namespace Calnoza.Utils.IO
{
  // A node of a preference tree: named values and named child nodes. Keys and paths may hold
  // "A/B" to reach into child nodes; missing values give the default.
  public interface IPreferenceNode
  {
    string Name { get; }
    IPreferenceNode NavigatePath(string path);
    IPreferenceNode AddNew(string name);
    void Clear();
    bool asBool(string key);
    bool asBool(string key, bool def);
    string asString(string key, string def);
    void SetValue(string key, bool value);
    void SetValue(string key, string value);
  }
}
