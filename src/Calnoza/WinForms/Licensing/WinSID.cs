using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace Calnoza.WinForms.Licensing
{
  public static class WinSID
  {
    private const uint TOKEN_QUERY = 0x0008;

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

    [DllImport("kernel32.dll")]
    private static extern bool CloseHandle(IntPtr handle);

    // The user SID of the process's token in string form, S-1-5-21-a-b-c-rid for a local or domain
    // account. Unix has no SIDs: there a, b and c are made from the machine name and the rid is the uid,
    // so the value stays the same for the same user on the same machine.
    public static string GetProcessSIDString(IntPtr processHandle)
    {
      if (Environment.OSVersion.Platform == PlatformID.Unix)
      {
        byte[] hash;
        using (MD5 md5 = MD5.Create())
        {
          hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
        }
        return string.Format("S-1-5-21-{0}-{1}-{2}-{3}", BitConverter.ToUInt32(hash, 0), BitConverter.ToUInt32(hash, 4),
          BitConverter.ToUInt32(hash, 8), WindowsIdentity.GetCurrent().Token.ToInt64());
      }
      IntPtr token;
      if (!OpenProcessToken(processHandle, TOKEN_QUERY, out token))
      {
        throw new Win32Exception(Marshal.GetLastWin32Error());
      }
      try
      {
        using (WindowsIdentity identity = new WindowsIdentity(token))
        {
          return identity.User.Value;
        }
      }
      finally
      {
        CloseHandle(token);
      }
    }
  }
}
