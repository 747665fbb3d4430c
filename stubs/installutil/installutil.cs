// Stand-in for the installutil host (Mono 6.8's installutil.exe sets no InstallContext, rejects /targetdir=,
// and calls Install for /u). Runs the [RunInstaller(true)] installers of one assembly the way installutil does:
// Context parameters from the command line, Install then Commit (Rollback on failure), or Uninstall with /u.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;

static class InstallUtil
{
    static int Main(string[] args)
    {
        string path = args.FirstOrDefault(File.Exists);
        if (path == null) { Console.Error.WriteLine("usage: installutil [/u] [/name=value ...] assembly.dll"); return 1; }
        var options = args.Where(a => a != path).Select(a => a.TrimStart('/', '-')).ToList();
        bool uninstall = options.Any(o => o == "u" || o == "uninstall");
        var types = Assembly.LoadFrom(Path.GetFullPath(path)).GetTypes().Where(t => typeof(Installer).IsAssignableFrom(t)
            && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller));
        int rc = 0;
        foreach (var type in types)
        {
            var installer = (Installer)Activator.CreateInstance(type);
            installer.Context = new InstallContext(Path.ChangeExtension(path, ".InstallLog"), new string[0]);
            foreach (var o in options.Where(o => o.Contains("=")))
                installer.Context.Parameters[o.Substring(0, o.IndexOf('='))] = o.Substring(o.IndexOf('=') + 1);
            var state = new Hashtable();
            try
            {
                if (uninstall) { Console.WriteLine("Uninstalling " + type.FullName); installer.Uninstall(state); }
                else
                {
                    Console.WriteLine("Installing " + type.FullName);
                    try { installer.Install(state); }
                    catch { Console.WriteLine("Install failed; rolling back."); installer.Rollback(state); throw; }
                    installer.Commit(state);
                }
                Console.WriteLine((uninstall ? "Uninstall" : "Install") + " completed.");
            }
            catch (Exception ex) { Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message); rc = 1; }
        }
        return rc;
    }
}
