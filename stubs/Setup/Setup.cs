// Stand-in for a Galmevo product's setup program: the file a configuration's download link serves, which
// frmInstallTask downloads to the temp folder and runs with no arguments. It installs the product where
// BDSoftware.CheckForCustomFolder and BDConfiguration look for it: <Program Files>\<TypicalInstall>, holding
// the configuration's VersionFile (the version on its first line) and, when named, the ProcessImage (a copy of
// this program, which carries an icon). Exit code 0 on success.
// Like a self-extracting setup, what it installs is appended to the served file as its last line:
//   BDSETUP|<TypicalInstall>|<VersionFile>|<LatestVersion>|<ProcessImage>
// "Setup.exe --make <out file> <TypicalInstall> <VersionFile> <LatestVersion> [<ProcessImage>]" writes such a file;
// the build makes the sample products' setups this way (Setup.csproj).
using System;
using System.IO;
using System.Reflection;
using System.Text;

static class Setup
{
    const string Marker = "BDSETUP|";

    static int Main(string[] args)
    {
        byte[] self = File.ReadAllBytes(Assembly.GetEntryAssembly().Location);
        string text = Encoding.ASCII.GetString(self);
        int at = text.LastIndexOf(Marker, StringComparison.Ordinal);
        int stub = at < 0 ? self.Length : at;

        if (args.Length >= 5 && args[0] == "--make")
        {
            string line = Marker + string.Join("|", args, 2, args.Length - 2) + Environment.NewLine;
            using (var fs = new FileStream(args[1], FileMode.Create))
            {
                fs.Write(self, 0, stub);
                byte[] b = Encoding.UTF8.GetBytes(line);
                fs.Write(b, 0, b.Length);
            }
            return 0;
        }
        if (at < 0)
        {
            Console.Error.WriteLine("No product appended to this setup.");
            return 1;
        }

        string[] p = Encoding.UTF8.GetString(self, at + Marker.Length, self.Length - at - Marker.Length).Trim().Split('|');
        // Built as the program builds it (CalnozaWinUtils.GetSpecialFolder + "\\" + TypicalInstall).
        string folder = (ProgramFiles() + "\\" + p[0]).Replace('\\', Path.DirectorySeparatorChar);
        try
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, p[1]), p[2] + Environment.NewLine);
            if (p.Length > 3 && p[3] != "")
            {
                using (var fs = new FileStream(Path.Combine(folder, p[3]), FileMode.Create))
                    fs.Write(self, 0, stub);
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 2;
        }
        Console.WriteLine("Installed {0} into {1}", p[2], folder);
        return 0;
    }

    // As CalnozaWinUtils.GetSpecialFolder: with no Program Files folder (Mono on Unix), <local application data>/Programs.
    static string ProgramFiles()
    {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        if (path == "")
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs");
        return path.TrimEnd(Path.DirectorySeparatorChar);
    }
}
