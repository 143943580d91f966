using System.IO;

using Microsoft.Win32;

namespace Torrimex.Toolkit.NetworkTools
{
    /// <summary>
    /// Finds the local folder behind a network share of this machine.
    /// </summary>
    public static class NetworkShareMapper
    {
        /// <summary>
        /// Returns the folder that the named share of this machine shares, as recorded under the
        /// LanmanServer Shares key, or a UNC path as given; null where there is no such share or
        /// the folder does not exist.
        /// </summary>
        public static string GetLocalDirectory(string shareName)
        {
            string dir = null;
            if (shareName.StartsWith(@"\\"))
            {
                dir = shareName;
            }
            else
            {
                using (RegistryKey sharesKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\LanmanServer\Shares"))
                {
                    // Each share is a multi-string value whose "Path=" entry is the shared folder.
                    string[] entries = (sharesKey == null) ? null : sharesKey.GetValue(shareName) as string[];
                    if (entries != null)
                    {
                        foreach (string entry in entries)
                        {
                            if (entry.StartsWith("Path=")) dir = entry.Substring("Path=".Length);
                        }
                    }
                }
            }

            return (dir != null && Directory.Exists(dir)) ? dir : null;
        }
    }
}
