/*
 * Checks how AppSettingsHelper builds its properties from appSettings, registry values, a
 * registered share and the input device list. Each case runs through Sandbox.Run in a fresh
 * AppDomain, so the static initialisation sees only that case's config edits and registry.
 * Registry values are written inside the lambda before any AppSettingsHelper member is touched.
 * Errors in the static initialisation arrive as TypeInitializationException. Errors in the product
 * configuration arrive as ConfigurationErrorsException.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

using Xunit;

namespace Torrimex.Navsuite.Common.Tests
{
    public class AppSettingsHelperTests
    {
        /// <summary>
        /// The key that NetworkShareMapper reads; a multi-string value here with a Path= entry
        /// registers a share of that name.
        /// </summary>
        private const string Shares = @"SYSTEM\CurrentControlSet\Services\LanmanServer\Shares";

        /// <summary>
        /// Every lambda passed here returns an object[], so the cast holds; arg reaches the code
        /// through Sandbox.Arg.
        /// </summary>
        private static object[] Run(Func<object> code, object arg, params string[] settings)
        {
            return (object[])Sandbox.Run(code, arg, settings);
        }

        /// <summary>
        /// A unique folder under the temp path; creating each subfolder also creates the folder
        /// itself.
        /// </summary>
        private static string TempFolder(params string[] subFolders)
        {
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            foreach (string subFolder in subFolders) Directory.CreateDirectory(Path.Combine(tmp, subFolder));
            return tmp;
        }

        [Fact]
        public void StartupSettingsAreParsedFromAppSettings()
        {
            object[] values = Run(() => new object[]
            {
                AppSettingsHelper.EventMediatorMulticastAddress.ToString(),
                AppSettingsHelper.EventMediatorMulticastPort,
                AppSettingsHelper.ModelServerFacadeDefaultTimeout
            }, null, "ModelServerFacadeDefaultTimeout=2500");

            // 2500 in the setting comes back as 2.5 seconds, so the timeout is read as
            // milliseconds. The address and port are the unchanged values from Navsuite.config.
            Assert.Equal(new object[] { "239.255.10.1", 5001, TimeSpan.FromMilliseconds(2500) }, values);
        }

        [Fact]
        public void RunIfMasterPrefersTheRegistryAndAcceptsTrue()
        {
            object[] values = Run(() =>
            {
                // The registry "0" beats the appSetting "1". RunNcsIfMaster has no registry value,
                // so its appSetting "True" is read and counts as true.
                Sandbox.Reg(Sandbox.NavSuite, "RunNmeaIfMaster", "0");
                return new object[] { AppSettingsHelper.RunNmeaIfMaster, AppSettingsHelper.RunNcsIfMaster };
            }, null, "RunNmeaIfMaster=1", "RunNcsIfMaster=True");

            Assert.Equal(new object[] { false, true }, values);
        }

        [Fact]
        public void MissingRequiredAppSettingFailsTheType()
        {
            // "ServerPort" with no '=' removes that appSetting, and the failing static constructor
            // surfaces as TypeInitializationException.
            Assert.Throws<TypeInitializationException>(() => Sandbox.Run(() => AppSettingsHelper.ServerPort, null, "ServerPort"));
        }

        [Fact]
        public void LorneviaTakesItsSwitchesFromTheRegistry()
        {
            object[] values = Run(() =>
            {
                // The Product value chooses the product, and with it how the other switches below
                // are read.
                Sandbox.Reg(Sandbox.NavSuite, "Product", "Lornevia");
                Sandbox.Reg(Sandbox.NavSuite, "IgnoreOP30", "1");
                Sandbox.Reg(Sandbox.NavSuite, "CursorType", "Cross");
                Sandbox.Reg(Sandbox.NavSuite, "WindowedMode", "2");
                // An int is stored as a DWORD, and 8 comes back unchanged as the update rate.
                Sandbox.Reg(Sandbox.NavSuite, "SimnetChannel25msUpdateRate", 8);
                // A value under the EventMediator subkey replaces the multicast address from the
                // config.
                Sandbox.Reg(Sandbox.NavSuite + @"\EventMediator", "MulticastAddress", "239.255.20.1");
                return new object[]
                {
                    AppSettingsHelper.Product, AppSettingsHelper.ImageResourceBasePath, AppSettingsHelper.IgnoreOP30,
                    AppSettingsHelper.UseSimNet, AppSettingsHelper.InitialCursorType, AppSettingsHelper.UseAIS,
                    AppSettingsHelper.FormBorderStyle, AppSettingsHelper.AlarmManagerOn,
                    AppSettingsHelper.SimnetVariable25msChannelUpdateRate, AppSettingsHelper.EventMediatorMulticastAddress.ToString()
                };
            }, null, "AIS=false");

            // For Lornevia the registry decides: IgnoreOP30 "1" gives true, CursorType is taken as
            // written and WindowedMode "2" gives Sizable. UseAIS is true despite AIS=false, and
            // AlarmManagerOn is true with no registry value.
            Assert.Equal(new object[] { ProductCode.Lornevia, "Lornevia", true, true, "Cross", true, FormBorderStyle.Sizable, true, 8, "239.255.20.1" }, values);
        }

        [Fact]
        public void CyvofenAlwaysIgnoresOP30AndTiesPegasusToAIS()
        {
            object[] values = Run(() =>
            {
                Sandbox.Reg(Sandbox.NavSuite, "Product", "Cyvofen");
                Sandbox.Reg(Sandbox.NavSuite, "IgnoreOP30", "0");
                Sandbox.Reg(Sandbox.NavSuite, "CursorType", "Cross");
                Sandbox.Reg(Sandbox.NavSuite, "WindowedMode", "1");
                Sandbox.Reg(Sandbox.NavSuite, "AlarmManager", "0");
                return new object[]
                {
                    AppSettingsHelper.Product, AppSettingsHelper.ImageResourceBasePath, AppSettingsHelper.IgnoreOP30,
                    AppSettingsHelper.UseSimNet, AppSettingsHelper.InitialCursorType, AppSettingsHelper.IgnorePegasus,
                    AppSettingsHelper.UseAIS, AppSettingsHelper.FormBorderStyle, AppSettingsHelper.AlarmManagerOn
                };
            }, null, "AIS=false");

            // For Cyvofen, IgnoreOP30 stays true although the registry says "0", and the cursor is
            // "Free" rather than the registry's "Cross". IgnorePegasus and UseAIS follow
            // AIS=false, WindowedMode "1" gives FixedSingle, and AlarmManager "0" turns the alarm
            // manager off.
            Assert.Equal(new object[] { ProductCode.Cyvofen, "Cyvofen", true, false, "Free", true, false, FormBorderStyle.FixedSingle, false }, values);
        }

        [Fact]
        public void UnknownProductIsCyvofenWithTheOtherProductsDefaults()
        {
            object[] values = Run(() =>
            {
                Sandbox.Reg(Sandbox.NavSuite, "Product", "Unknown");
                Sandbox.Reg(Sandbox.NavSuite, "WindowedMode", "7");
                return new object[]
                {
                    AppSettingsHelper.Product, AppSettingsHelper.IgnoreOP30, AppSettingsHelper.UseSimNet,
                    AppSettingsHelper.InitialCursorType, AppSettingsHelper.FormBorderStyle
                };
            }, null);

            // An unrecognised name gives the Cyvofen code, yet UseSimNet is true and the cursor is
            // "Canvas", unlike the Cyvofen case. WindowedMode 7, which is neither 1 nor 2, gives
            // no border.
            Assert.Equal(new object[] { ProductCode.Cyvofen, true, true, "Canvas", FormBorderStyle.None }, values);
        }

        [Fact]
        public void SettingsReadOnEachAccessFollowTheirRules()
        {
            object[] values = Run(() => new object[]
            {
                AppSettingsHelper.Feature("AIS"), AppSettingsHelper.Feature("Radar"), AppSettingsHelper.LargestChartScale,
                AppSettingsHelper.GuardZoneAlignment, AppSettingsHelper.RadarRedrawPolicy
            }, null, "Features=AIS[Radar]", "LargestChartScale=50", "GuardZoneAlignment=heading", "RadarRedrawPolicy= Timer ");
            // With Features=AIS[Radar], AIS reads false and Radar true. LargestChartScale 50 comes
            // back as 100, "heading" makes guard zones align (true), and " Timer " with spaces
            // gives policy 1.
            Assert.Equal(new object[] { false, true, 100, true, 1 }, values);

            values = Run(() => new object[] { AppSettingsHelper.GuardZoneAlignment, AppSettingsHelper.RadarRedrawPolicy }, null, "GuardZoneAlignment=COG", "RadarRedrawPolicy=often");
            // "COG" gives false and an unrecognised policy word gives 0.
            Assert.Equal(new object[] { false, 0 }, values);
        }

        [Fact]
        public void RadarRedrawParameterReadsTheEntryForTheScreenWidth()
        {
            Func<object> parameters = () => new object[]
            {
                AppSettingsHelper.RadarRedrawParameter(1), AppSettingsHelper.RadarRedrawParameter(3),
                AppSettingsHelper.RadarRedrawParameter(4), AppSettingsHelper.RadarRedrawParameter(6)
            };

            // The screen is 1024 wide, so the 1024 entry is used: 1 gives 60 and 3 gives 300,
            // while 4 and 6 both give 600, the last number.
            Assert.Equal(new object[] { 60, 300, 600, 600 }, Run(parameters, null, "RadarRedrawParameter=800:1,2,3,4;1024:60,120,300,600"));
            // With only an 800 entry the results are 75, 375, 700 and 700, not numbers from that
            // list.
            Assert.Equal(new object[] { 75, 375, 700, 700 }, Run(parameters, null, "RadarRedrawParameter=800:1,2,3,4"));
            // A three-number list gives its last number, 300, for both 4 and 6.
            Assert.Equal(new object[] { 60, 300, 300, 300 }, Run(parameters, null, "RadarRedrawParameter=1024:60,120,300"));
        }

        [Fact]
        public void DataFoldersComeFromTheShareBeforeTheRelativePaths()
        {
            // share plays the folder behind the registered share; NSData is the static data folder
            // named by the relative path setting.
            string tmp = TempFolder("share", "NSData");
            object[] values = Run(() =>
            {
                // tmp reaches the other domain through Sandbox.Arg, so the lambda captures no
                // local. The Remark= entry is ignored, since only the Path= entry is read.
                Sandbox.Reg(Shares, "NSData", new[] { "Path=" + Path.Combine((string)Sandbox.Arg, "share"), "Remark=" });
                return new object[]
                {
                    AppSettingsHelper.NavsuiteModifiableDataDirectory, AppSettingsHelper.NavsuiteStaticDataDirectory,
                    AppSettingsHelper.NSDataShare, AppSettingsHelper.NSDataShareExists, AppSettingsHelper.LogFileLocation,
                    AppSettingsHelper.RadarLogFileLocation, AppSettingsHelper.VideoCaptureDirectory, AppSettingsHelper.WeatherDataPath,
                    AppSettingsHelper.WeatherConfigPath, AppSettingsHelper.ChartIconLocation, AppSettingsHelper.VesselSymbolLocation
                };
            }, tmp, "NSData_RelativePaths=" + Path.Combine(tmp, "NSData"));

            string share = Path.Combine(tmp, "share"), data = Path.Combine(tmp, "NSData");
            // Modifiable data, log, radar log, video capture and weather data paths sit under the
            // share. Static data, weather config, chart icons and vessel symbols sit under the
            // relative path.
            Assert.Equal(new object[]
            {
                share, data, "NSData", true, Path.Combine(share, "LogFiles"), Path.Combine(share, "LogFiles", "Radar"),
                Path.Combine(share, "VideoCapture"), Path.Combine(share, "WeatherData"), Path.Combine(data, "WeatherConfig"),
                Path.Combine(data, "ChartIcons"), Path.Combine(data, "VesselSymbols")
            }, values);
            Directory.Delete(tmp, true);
        }

        [Fact]
        public void RelativePathsAreTriedInOrderAndNoneExistingFails()
        {
            // Only second exists, so the first candidate must be skipped.
            string tmp = TempFolder("second");
            string first = Path.Combine(tmp, "first"), second = Path.Combine(tmp, "second");

            // '|' separates candidates; first does not exist, so second is used, and with no share
            // registered NSDataShareExists is false.
            object[] values = Run(() => new object[] { AppSettingsHelper.NavsuiteModifiableDataDirectory, AppSettingsHelper.NSDataShareExists }, null, "NSData_RelativePaths=" + first + "|" + second);
            Assert.Equal(new object[] { second, false }, values);

            // When no candidate exists, initialisation throws an ApplicationException, wrapped as
            // the type's initialisation failure.
            Exception e = Assert.Throws<TypeInitializationException>(() => Sandbox.Run(() => AppSettingsHelper.NavsuiteModifiableDataDirectory, null, "NSData_RelativePaths=" + first));
            Assert.IsType<ApplicationException>(e.InnerException);
            Directory.Delete(tmp, true);
        }

        [Fact]
        public void EachProductReadsItsOwnProductConfiguration()
        {
            Func<object> productConfig = () => new object[] { AppSettingsHelper.PositionAcceptanceLevel, AppSettingsHelper.FixQualitySource };
            // With no Product registry value, the Cyvofen product entry is read; removing that
            // entry makes the read fail.
            Assert.Equal(new object[] { PosAccept.ExceptLeaps, FixQualitySource.PositionAccepted }, Run(productConfig, null));

            object[] values = Run(() =>
            {
                Sandbox.Reg(Sandbox.NavSuite, "Product", "Lornevia");
                return new object[] { AppSettingsHelper.PositionAcceptanceLevel, AppSettingsHelper.FixQualitySource };
            }, null);
            Assert.Equal(new object[] { PosAccept.Fix, FixQualitySource.AlwaysValid }, values);
        }

        [Fact]
        public void MissingProductConfigurationThrows()
        {
            // The exact ConfigurationErrorsException, not a TypeInitializationException, shows
            // that the product configuration is read on access rather than in the static
            // constructor. Removing either the section declaration or the product's own element is
            // enough to cause it.
            Assert.Throws<ConfigurationErrorsException>(() => Sandbox.Run(() => AppSettingsHelper.PositionAcceptanceLevel, null, "//section[@name='productConfig']", "/configuration/productConfig"));
            Assert.Throws<ConfigurationErrorsException>(() => Sandbox.Run(() => AppSettingsHelper.FixQualitySource, null, "//product[@name='Cyvofen']"));
        }

        [Fact]
        public void ChannelDumpFilterComesFromTheRegistryOrTheProduct()
        {
            Assert.Equal("^Radar", Sandbox.Run(() =>
            {
                // A registry filter is returned as written.
                Sandbox.Reg(Sandbox.NavSuite, "ChannelDumpFilter", "^Radar");
                return AppSettingsHelper.ChannelDumpFilter;
            }, null));
            Assert.Equal(@"^((?!NMEA2000).)*$", Sandbox.Run(() =>
            {
                // Creates the NavSuite key with no values, so the product default applies: a regex
                // matching any line without NMEA2000.
                Sandbox.Reg(Sandbox.NavSuite, null, null);
                return AppSettingsHelper.ChannelDumpFilter;
            }, null));
            Assert.Equal(".", Sandbox.Run(() =>
            {
                // Lornevia's default is ".", which matches any non-empty line.
                Sandbox.Reg(Sandbox.NavSuite, "Product", "Lornevia");
                return AppSettingsHelper.ChannelDumpFilter;
            }, null));
        }

        /// <summary>
        /// The device text goes to a temp file named by INPUT_DEVICES_FILE. A null deletes the
        /// file, so the variable names a missing path. The variable is process-wide, so the WMI
        /// searcher in the sandbox domain reads it.
        /// </summary>
        private static object IsMouseConnected(string devices)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, devices ?? "");
            if (devices == null) File.Delete(file);
            Environment.SetEnvironmentVariable("INPUT_DEVICES_FILE", file);
            try
            {
                return Sandbox.Run(() => AppSettingsHelper.IsMouseConnected, null);
            }
            finally
            {
                // Cleared and deleted even when the run throws; File.Delete on an already missing
                // file does not throw.
                Environment.SetEnvironmentVariable("INPUT_DEVICES_FILE", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void MouseIsAnyListedPointingDeviceButTheTrackpad()
        {
            // Vendor 046d with product c077 and a mouse0 handler becomes the instance
            // HID\VID_046D&PID_C077, which counts as a mouse.
            Assert.Equal(true, IsMouseConnected("I: Bus=0003 Vendor=046d Product=c077 Version=0111\nN: Name=\"USB Mouse\"\nH: Handlers=mouse0 event3\n"));
            // The trackpad also has a mouse handler and so becomes HID\VID_1CDA&PID_03E8; the
            // false result comes from AppSettingsHelper excluding that device ID.
            Assert.Equal(false, IsMouseConnected("I: Bus=0003 Vendor=1cda Product=03e8 Version=0111\nN: Name=\"Trackpad\"\nH: Handlers=mouse1 event4\n"));
            // No file gives no instances, so no mouse.
            Assert.Equal(false, IsMouseConnected(null));
        }
    }
}
