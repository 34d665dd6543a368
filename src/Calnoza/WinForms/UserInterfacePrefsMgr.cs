using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Calnoza.Utils.IO;

namespace Calnoza.WinForms
{
  // Keeps a form's geometry and named fields in the user preferences, under "UI/<form class>".
  // What is registered is restored at once and written back by Save.
  public class UserInterfacePrefsMgr
  {
    private readonly Form _Form;
    private readonly List<KeyValuePair<object, FieldInfo>> _Fields = new List<KeyValuePair<object, FieldInfo>>();
    private UIPrefsFormResize _Resize = UIPrefsFormResize.NoResizeNoRemember;

    public UserInterfacePrefsMgr(Form form)
    {
      _Form = form;
    }

    private IPreferenceNode Node
    {
      get { return AppUtils.UserData.NavigatePath("UI/" + _Form.GetType().Name); }
    }

    // true keeps size and position, false the position only.
    public void RememberForm(bool rememberSize)
    {
      RememberForm(rememberSize ? UIPrefsFormResize.Default : UIPrefsFormResize.NoResize);
    }

    public void RememberForm(UIPrefsFormResize resize)
    {
      _Resize = resize;
      if (resize == UIPrefsFormResize.NoResizeNoRemember || Node.asString("Left", "") == "")
      {
        return;
      }
      Rectangle bounds = new Rectangle(int.Parse(Node.asString("Left", "0")), int.Parse(Node.asString("Top", "0")), _Form.Width, _Form.Height);
      if (resize == UIPrefsFormResize.Default)
      {
        bounds.Size = new Size(int.Parse(Node.asString("Width", "0")), int.Parse(Node.asString("Height", "0")));
      }
      // A position saved on a screen that is no longer there is ignored.
      if (Screen.FromRectangle(bounds).WorkingArea.IntersectsWith(bounds))
      {
        _Form.StartPosition = FormStartPosition.Manual;
        _Form.Bounds = bounds;
      }
    }

    // Loads the saved value into owner's field memberName (public or private) at once; a name
    // that is no field is ignored.
    public void RememberProperty(object owner, string memberName)
    {
      FieldInfo field = owner.GetType().GetField(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (field == null)
      {
        return;
      }
      _Fields.Add(new KeyValuePair<object, FieldInfo>(owner, field));
      string value = Node.asString(memberName, null);
      if (value != null)
      {
        field.SetValue(owner, TypeDescriptor.GetConverter(field.FieldType).ConvertFromInvariantString(value));
      }
    }

    // Stores the geometry (of the normal window, when minimised or maximised) and the fields,
    // and writes the preferences out.
    public void Save()
    {
      IPreferenceNode node = Node;
      if (_Resize != UIPrefsFormResize.NoResizeNoRemember)
      {
        Rectangle bounds = _Form.WindowState == FormWindowState.Normal ? _Form.Bounds : _Form.RestoreBounds;
        node.SetValue("Left", bounds.Left.ToString(CultureInfo.InvariantCulture));
        node.SetValue("Top", bounds.Top.ToString(CultureInfo.InvariantCulture));
        node.SetValue("Width", bounds.Width.ToString(CultureInfo.InvariantCulture));
        node.SetValue("Height", bounds.Height.ToString(CultureInfo.InvariantCulture));
      }
      foreach (KeyValuePair<object, FieldInfo> field in _Fields)
      {
        node.SetValue(field.Value.Name, TypeDescriptor.GetConverter(field.Value.FieldType).ConvertToInvariantString(field.Value.GetValue(field.Key)));
      }
      PreferenceMgr.UpdateStore();
    }
  }
}
