// Stand-in for the Windows Script Host interop (WshShell.CreateShortcut / IWshShortcut; COM has no ole32 under Mono): Save writes the shortcut's fields as a small text file.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new Shortcut(PathLink);
        }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string path) { FullName = path; }
            public string FullName { get; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public int WindowStyle { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                // Always writes plain text; WSH writes a binary shell link for .lnk paths.
                File.WriteAllText(FullName, "[InternetShortcut]\nURL=file://" + TargetPath + "\nWorkingDirectory=" + WorkingDirectory
                    + "\nWindowStyle=" + WindowStyle + "\nDescription=" + Description + "\nIconFile=" + IconLocation + "\n");
            }
        }
    }
}
