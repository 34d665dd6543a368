namespace Calnoza.WinForms
{
  // A page of the options dialog; the implementer is a Control.
  public interface IModuleAppSettingsPage
  {
    string GetSettingsCaption();
    void SetDataContainer(object dataContainer);
    // Writes the page back to the settings when the dialog is OK'd; false keeps the dialog open.
    bool AcceptChanges(ref bool restartRequired);
  }
}
