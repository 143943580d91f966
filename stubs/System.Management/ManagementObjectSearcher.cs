// Stand-in for WMI (System.Management), which does not run under Mono. It holds only the members
// that Torrimex.Navsuite.Common calls, and answers a Win32_PointingDevice query from the Linux
// kernel's input device list, /proc/bus/input/devices, or from another file of that format named by
// the environment variable INPUT_DEVICES_FILE. Any other class, or no such file, gives no instances.

using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Runs one WMI query against this machine's own device list.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _QueryString;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            _QueryString = queryString;
        }

        /// <summary>
        /// Gives one instance for each input device with a mouseN handler; the kernel lists
        /// working devices only, so each has ConfigManagerErrorCode 0.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection result = new ManagementObjectCollection();
            string file = Environment.GetEnvironmentVariable("INPUT_DEVICES_FILE") ?? "/proc/bus/input/devices";
            if (!Regex.IsMatch(_QueryString, @"\sFROM\s+Win32_PointingDevice\s*$", RegexOptions.IgnoreCase) || !File.Exists(file))
            {
                return result;
            }

            foreach (string entry in Regex.Split(File.ReadAllText(file), @"\n\s*\n"))
            {
                Match id = Regex.Match(entry, @"^I:.*\bVendor=(\w+) Product=(\w+)", RegexOptions.Multiline);
                if (id.Success && Regex.IsMatch(entry, @"^H: Handlers=.*\bmouse\d+\b", RegexOptions.Multiline))
                {
                    ManagementObject device = new ManagementObject();
                    device._Properties["PNPDeviceID"] = string.Format(@"HID\VID_{0}&PID_{1}", id.Groups[1].Value.ToUpperInvariant(), id.Groups[2].Value.ToUpperInvariant());
                    device._Properties["ConfigManagerErrorCode"] = 0u;
                    result.Add(device);
                }
            }
            return result;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The instances that a query gives.
    /// </summary>
    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    /// <summary>
    /// One instance of a WMI class, with its properties by name.
    /// </summary>
    public class ManagementObject
    {
        internal readonly Dictionary<string, object> _Properties = new Dictionary<string, object>();

        public object GetPropertyValue(string propertyName)
        {
            object value;
            return _Properties.TryGetValue(propertyName, out value) ? value : null;
        }
    }
}
