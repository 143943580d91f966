using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Torrimex.Navsuite.Common.Tests
{
    /// <summary>
    /// Runs code in a new AppDomain, so that the library's static constructors read a configuration
    /// of the test's own: example/App.config with some changes, and (under Mono) an empty registry.
    /// </summary>
    public sealed class Sandbox : MarshalByRefObject
    {
        public const string NavSuite = @"SOFTWARE\torrimex\NavSuite";

        /// <summary>The value that the test hands to the code it runs.</summary>
        public static object Arg
        {
            get { return AppDomain.CurrentDomain.GetData("Arg"); }
        }

        public object Invoke(Func<object> code)
        {
            return code();
        }

        /// <summary>Writes a registry value in the running domain; a null name only creates the key.</summary>
        public static void Reg(string key, string name, object value)
        {
            using (RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(key))
            {
                if (name != null) registryKey.SetValue(name, value);
            }
        }

        /// <summary>
        /// Runs the code with each setting applied to the app config: "key=value" sets an appSetting,
        /// "key" removes it, and an XPath starting with '/' removes the elements that it finds.
        /// </summary>
        public static object Run(Func<object> code, object arg, params string[] settings)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tmp);
            Directory.CreateDirectory(Path.Combine(bin, "NSData"));

            XDocument config = XDocument.Load(Path.Combine(bin, "Navsuite.config"));
            foreach (string setting in settings)
            {
                if (setting.StartsWith("/"))
                {
                    config.XPathSelectElements(setting).Remove();
                    continue;
                }

                string[] pair = setting.Split(new[] { '=' }, 2);
                config.XPathSelectElements("//appSettings/add[@key='" + pair[0] + "']").Remove();
                if (pair.Length == 2)
                {
                    config.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", pair[0]), new XAttribute("value", pair[1])));
                }
            }
            string configFile = Path.Combine(tmp, "app.config");
            config.Save(configFile);

            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(tmp, "registry"));
            AppDomain domain = AppDomain.CreateDomain(tmp, null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = configFile });
            try
            {
                domain.SetData("Arg", arg);
                Sandbox sandbox = (Sandbox)domain.CreateInstanceAndUnwrap(typeof(Sandbox).Assembly.FullName, typeof(Sandbox).FullName);
                return sandbox.Invoke(code);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(tmp, true);
            }
        }
    }
}
