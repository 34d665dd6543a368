// Calnoza namespaces the program imports without using any of their types.
namespace Calnoza.Data { }
namespace Calnoza.Licensing { }
namespace Calnoza.Utils.Operations { }
namespace Calnoza.WinForms.XtraEditors { }
