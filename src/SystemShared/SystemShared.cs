/*
 * Globals shared with the host: the signed-in user, two command constants, and a helper that
 * registers the COM servers listed in TS Cache\Windows by running the copies of the same name in
 * the system directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Entities;

namespace SystemShared
{
    public static class SystemGlobals
    {
        /// <summary>
        /// The signed-in IMS user, set by the host
        /// </summary>
        public static User User { get; set; }
    }

    public static class Constants
    {
        /// <summary>
        /// Claim-status command; in the tests the button built from VCLMSTAT is the only one whose
        /// inquiry carries ExternalIDs.
        /// </summary>
        public const string ClaimCommand = "VCLMSTAT";
        public const string Error = "ERROR";
    }

    public static class SystemMethods
    {
        /// <summary>
        /// Register the COM files shipped in TS Cache\Windows from the windows directory
        /// </summary>
        /// <param name="dll">File name, or "All" for every file</param>
        public static void RegisterDLLs(string dll)
        {
            foreach (string file in Directory.GetFiles(Application.StartupPath + @"\TS Cache\Windows"))
            {
                string name = Path.GetFileName(file);
                // The file name is compared without regard to case, but "All" must match exactly.
                if (dll != "All" && !name.Equals(dll, StringComparison.OrdinalIgnoreCase))
                    continue;

                // Only the name comes from the listing. The file that runs is the one in
                // Environment.SystemDirectory, so it has to be there under that name.
                string path = string.Format(@"{0}\{1}", Environment.SystemDirectory, name);
                bool exe = name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase);
                try
                {
                    // An .exe server registers itself through cmd with /regserver. Any other file
                    // goes through regsvr32 with /s, which suppresses its dialogs.
                    ProcessStartInfo p = exe ? new ProcessStartInfo("cmd", string.Format("/c\"{0}\" /regserver", path))
                                             : new ProcessStartInfo("regsvr32.exe", string.Format("/s \"{0}\"", path));
                    p.UseShellExecute = false;
                    p.CreateNoWindow = true;
                    // Each registration finishes before the next starts. Any exception, such as a
                    // process that cannot start, is swallowed, so the loop goes on to the next
                    // file.
                    Process.Start(p).WaitForExit();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
