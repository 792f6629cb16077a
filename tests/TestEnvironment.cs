using System.IO;
using evbenor.settings;

namespace evbenor.tests
{
    /// <summary>
    /// Paths of the built program and a fresh ini and data file for each test.
    /// </summary>
    internal static class TestEnvironment
    {
        internal static string RepoRoot
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location);
                while (!File.Exists(Path.Combine(dir, "evbenor.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// out/bin, where the build puts the program and its plug-ins.
        /// </summary>
        internal static string AppFolder
        {
            get { return Path.Combine(RepoRoot, "out", "bin"); }
        }

        internal static string DataFile(string name)
        {
            return Path.Combine(RepoRoot, "tests", "data", name);
        }

        /// <summary>
        /// Deletes the ini and the data file, so the settings give their defaults.
        /// </summary>
        internal static EvbenorSettings ResetSettings()
        {
            EvbenorSettings settings = new EvbenorSettings();
            File.Delete(Path.Combine(settings.IniFolder, "evbenor.ini"));
            File.Delete(settings.DataFile);
            return new EvbenorSettings();
        }
    }
}
