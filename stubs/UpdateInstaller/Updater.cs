// Stand-in for Galmevo's UpdateInstaller.exe and UpdateAndRestart.exe (built from this one file), which
// BDRemoteUpdate copies beside the program and runs with the arguments it builds:
//   UpdateInstaller.exe  "<update folder>\" "<application folder>\"  copies the update folder into the
//                        application folder;
//   UpdateAndRestart.exe "<pid>|<update folder>|[<program>|]"          waits for process <pid> to end, copies
//                        the update folder into its own folder (the program's) and starts <program> again.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

static class Updater
{
    static int Main(string[] args)
    {
        string[] parts;
        string updateFolder, appFolder;
        string restart = null;
        if (args.Length == 1 && args[0].Contains("|"))
        {
            parts = args[0].Trim('"').Split('|');
            // Polled: the program is not a child of this process, which Mono cannot wait for.
            try
            {
                while (true)
                {
                    Process.GetProcessById(int.Parse(parts[0])).Dispose();
                    Thread.Sleep(200);
                }
            }
            catch (ArgumentException)
            {
                // ended
            }
            updateFolder = Clean(parts[1]);
            appFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (parts.Length > 2 && parts[2] != "")
                restart = Clean(parts[2]);
        }
        else
        {
            // Windows splits the quoted pair into the two paths; a POSIX parser (Mono) keeps the
            // escaped quotes, so the quote between the paths is found inside the first argument.
            if (args.Length > 0 && args[0].Contains("\""))
                parts = string.Join(" ", args).Split('"');
            else
                parts = new[] { args.Length > 0 ? args[0] : "", string.Join(" ", args, 1, Math.Max(0, args.Length - 1)) };
            parts = Array.FindAll(parts, p => p.Trim().Trim('"') != "");
            if (parts.Length < 2)
            {
                Console.Error.WriteLine("usage: UpdateInstaller \"<update folder>\" \"<application folder>\"");
                return 1;
            }
            updateFolder = Clean(parts[0]);
            appFolder = Clean(parts[1]);
        }
        Console.WriteLine("Updating {0} from {1}", appFolder, updateFolder);
        Copy(updateFolder, appFolder);
        if (restart != null)
            Process.Start(restart);
        return 0;
    }

    static string Clean(string path)
    {
        path = path.Trim().Trim('"');
        if (Path.DirectorySeparatorChar == '/')
            path = path.Replace('\\', '/');
        return path;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            string target = Path.Combine(to, Path.GetFileName(file));
            if (File.Exists(target))
                File.SetAttributes(target, FileAttributes.Normal);
            File.Copy(file, target, true);
        }
        foreach (string dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }
}
