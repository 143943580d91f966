#region Using Directives

using Torrimex.Toolkit.NetworkTools;

using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace Torrimex.Navsuite.Common
{
    /// <summary>
    /// A wrapper class providing strongly typed property accessors for the various
    /// AppSettings defined as configuration arguments for Navsuite.
    /// </summary>
    public static class AppSettingsHelper
    {
        #region Static Fields
        /// <summary>Keeps a reference to Navsuite's <see cref="AppSettingsSection"/>.</summary>
        private static NameValueCollection appSettings;

        private static ProductConfigurationElement _productConfig;
        private static readonly object _productConfigLock = new object();

        private static int _SimNetVarTimeOutInSec;
        /// <summary>Indicates if the weather feature has been enabled.</summary>
        private static bool _WeatherEnabled;
        /// <summary>Indicates if debugging information should be displayed.</summary>
        private static bool _WeatherDebugEnabled;
        /// <summary>Indicates if plain or symbol characters are displayed in debug lines.</summary>
        private static bool _WeatherDebugSymbolsEnabled;
        /// <summary>Indicates if weather bitmap should be erased or merged before showing new weather data.</summary>
        private static bool _WeatherDataErasingEnabled;
        /// <summary>Amount by which the weather overlay is factored (size upscaled) when drawn.</summary>
        private static double _WeatherOverlayFactor;
        /// <summary>Slicing factor for the weather data. Values from 1 to 80.</summary>
        private static int _WeatherBitMapWidth;
        /// <summary>Maximum width of the weather coordinate recognition image.</summary>
        private static int _WeatherCoordRecImageMaxWidth;
        /// <summary>Maximum allowed number of weather bitmap types (templates) to be shown.</summary>
        private static int _WeatherOverlaysLimit;
        /// <summary>Specifies weather overlay weather charts shown in quick combos.</summary>
        private static string _WeatherQuickCombos1;
        /// <summary>Specifies weather overlay weather charts shown in quick combos.</summary>
        private static string _WeatherQuickCombos2;
        /// <summary>Specifies weather overlay weather charts shown in quick combos.</summary>
        private static string _WeatherQuickCombos3;
        /// <summary>Specifies weather overlay weather charts shown in quick combos.</summary>
        private static string _WeatherQuickCombos4;
        /// <summary>Specifies weather overlay weather charts shown in quick combos.</summary>
        private static string _WeatherQuickCombos5;
        /// <summary>Number of weather overlay quick combos.</summary>
        private static int _WeatherQuickCombosNumber;

        private static bool _EngineSimulatorEnabled;
        private static bool _IsMouseConnected;
        /// <summary>Indicates if the Automatic Identification System (AIS) feature is in use.</summary>
        private static bool _AIS;
        /// <summary>Indicates if the Output AIS SIMULATE option should be shown in NCSManager.</summary>
        private static bool _ShowAISSimulateOption;
        /// <summary>Indicates if internal (by NSTOOL) AIS targets simulation is enabled.</summary>
        private static bool _AISInternalSimulationEnabled;
        /// <summary>Minimal allowed distance from GPS position.</summary>
        private static int _AISSimulatorMinAisSourceDistanceInNM;
        /// <summary>Maximal allowed number of ships.</summary>
        private static int _AISCountShipsLimit;
        /// <summary>Maximal allowed number of messages.</summary>
        private static int _AISCountMessagesLimit;
        /// <summary>Time after which the missing (not updated) ship will be put in doubt status.</summary>
        private static int _AISLostShipTimeOutInSec;
        /// <summary>Time after which the missing (not updated) ship (again unconfirmed) will be considered gone.</summary>
        private static int _AISGoneShipTimeOutInSec;
        /// <summary>Time for AIS ships without course and speed will be divided by this value.</summary>
        private static double _AISTimeoutFactor;
        /// <summary>Time that will be added (multiplied correspondingly to speed) for AIS ships with course and speed.</summary>
        private static double _AISTimeoutExtension;
        /// <summary>Minimum time that should be passed after ship message to make it become trusted.</summary>
        private static double _AISTimeoutMinimum;

        /// <summary>if true, New Origin is set even if the currently active waypoint is moved.</summary>
        private static bool _NewOriginWhenMovingActiveWaypoint;

        private static bool _RadarSendSogCogToTheRadarNetworkModuleEnabled;
        private static int _RadarSendSogCogToTheRadarNetworkModuleSpeedTypePreferance;
        private static int _RadarSendSogCogToTheRadarNetworkModuleDirectionTypePreferance;
        private static bool _EnableSendingCommandToCancelGZAlarm;
        private static bool _RadarDoRangeCheckOnEveryChangeFromServer;

        private static int _RadarSendSogCogToTheRadarNetworkModuleTimeInterval;

        private static float _RadarTargetHistoryDrawingTension;
        /// <summary>Millisecond timeout to use when invoking calls on DCOM objects.</summary>
        private static int _DCOMTimeout;
        /// <summary>Time to wait before trying to retry the chart initialization.</summary>
        private static int _RetryChartInitializationPeriod;
        /// <summary>Indicates if Navsuite should run NMEA when we are the master.</summary>
        private static bool _RunNmeaIfMaster;
        /// <summary>Indicates if Navsuite should run NCS when we are the master.</summary>
        private static bool _RunNcsIfMaster;
        /// <summary>Disables audible alarms.</summary>
        private static bool _DisableAudibleAlarms;
        /// <summary>Indicates the set of behavioural differences between the Navsuite products.</summary>
        private static ProductCode _Product;
        /// <summary>Indicates the root location of product specific images.</summary>
        private static string _ImageResourceBasePath;
        /// <summary>Toggle for raising exceptions when the master status fails to be determined.</summary>
        private static bool _RaiseMasterStatusExceptions;
        /// <summary>The maximum number of automatic backups that are allowed to be taken per hour.</summary>
        private static int _MaxAutomaticBackupsPerHour;
        /// <summary>The maximum number of automatic backups that are allowed to be taken per day.</summary>
        private static int _MaxAutomaticBackupsPerDay;
        /// <summary>The maximum number of automatic backups that are allowed to be taken.</summary>
        private static int _MaxAutomaticBackups;
        /// <summary>The maximum number of manual backups that are allowed to be taken.</summary>
        private static int _MaxManualBackups;
        /// <summary>The number of seconds between (automatic) global data backup synchronizations.</summary>
        private static int _SecondsBetweenGlobalDataBackupSynchronizations;
        /// <summary>The number of seconds between (automatic) navigation data backup synchronizations.</summary>
        private static int _SecondsBetweenNavigationDataBackupSynchronizations;
        /// <summary>The duration of the master status flags stable timer in milliseconds.</summary>
        private static int _MasterStatusFlagsStableTimerDurationInMilliseconds;
        /// <summary>The interval in milliseconds for master status calculation.</summary>
        private static int _MasterStatusCalculationIntervalInMilliseconds;
        /// <summary>The number of seconds that have to pass from the time a local data backup was taken before another local data backup may be taken.</summary>
        private static int _MinSecondsBetweenLocalDataBackups;
        /// <summary>The number of seconds that have to pass from the time a global data backup was taken before another global data backup may be taken.</summary>
        private static int _MinSecondsBetweenGlobalDataBackups;
        /// <summary>The number of seconds that have to pass from the time a navigation data backup was taken before another navigation data backup may be taken.</summary>
        private static int _MinSecondsBetweenNavigationDataBackups;
        /// <summary>The number of seconds between automatic local data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        private static int _SecondsBetweenAutomaticLocalDataBackups;
        /// <summary>The number of seconds between automatic global data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        private static int _SecondsBetweenAutomaticGlobalDataBackups;
        /// <summary>The number of seconds between automatic navigation data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        private static int _SecondsBetweenAutomaticNavigationDataBackups;
        /// <summary>The number of milliseconds that the solving conflict master status dialog remains open after the conflict is resolved.</summary>
        private static int _MillisecondsToKeepMasterStatusDialogOpenAfterConflictResolution;
        /// <summary>Indicates if the startup splash image is to be shown.</summary>
        private static bool _ShowSplashImage;
        /// <summary>Indicates if the terms and conditions shoud be shown at startup.</summary>
        private static bool _ShowTermsAndConditions;
        /// <summary>The default multicast address to be used by the event mediator.</summary>
        private static IPAddress _EventMediatorMulticastAddress;
        /// <summary>The default multicast port that the event mediator listens on to receive events.</summary>
        private static int _EventMediatorMulticastPort;
        /// <summary>Cyvofen only App setting.</summary>
        private static int _SystemTimeCounter;
        /// <summary>The multicast address to be used (by default) by the data cache channel data listener.</summary>
        private static IPAddress _ChannelDataListenerMulticastAddress;
        /// <summary>The multicast address to be used (by default) by the data cache channel udp data listener.</summary>
        private static IPAddress _UDPChannelDataListenerMulticastAddress;
        /// <summary>The multicast port to be used (by default) by the data cache channel data listener.</summary>
        private static int _ChannelDataListenerMulticastPort;
        /// <summary>The multicast port to be used (by default) by the data cache channel udp data listener.</summary>
        private static int _UDPChannelDataListenerMulticastPort;
        /// <summary>The multicast port to be used (by default) when sending the data cache channel deltas via UDP.</summary>
        private static int _UDPChannelDataSenderMulticastPort;
        /// <summary>The Time To Live value to be used (by default) by the data cache channel data listener.</summary>
        private static int _ChannelDataListenerMulticastTTL;
        /// <summary>The port that the Channel Manager data sender will listen on.</summary>
        private static int _ChannelDataSenderPort;
        /// <summary>The Time To Live value to be used (by default) by the event mediator.</summary>
        private static int _EventMediatorMulticastTTL;
        /// <summary>How long the event mediator should wait (in milliseconds) for an event sink
        /// to confirm that it received an event before attempting to resend.</summary>
        private static int _EventMediatorSendTimeout;
        /// <summary>How many times the event mediator should send an event to a sink.</summary>
        private static int _EventMediatorDuplicateSendCount;
        /// <summary>The number of times the event mediator should attempt to resend an event to a sink
        /// when a confirmation is not received before the timeout expires.</summary>
        private static int _EventMediatorSendRetries;
        /// <summary>The maximum payload that can sent from the data cache master to a remote data cache over UDP.</summary>
        private static int _MaxDataCacheUpdatePayloadSize;
        /// <summary>Period used when scheduling node status messages (in milliseconds).</summary>
        private static int _NodeStatusNotificationPeriod;
        /// <summary>Timeout to apply to node status messages (in milliseconds).</summary>
        private static int _NodeStatusNotificationTimeoutPeriod;
        /// <summary>Default value for the model server facade calls via DCOM to use, if overridden by the callers.</summary>
        private static TimeSpan _ModelServerFacadeDefaultTimeout;
        /// <summary>Indicates if the allow top most forms setting is on or off.</summary>
        private static bool _AllowTopMostForms;

        /// <summary>Determines if radar operates in No Hardware mode.</summary>
        private static bool _DebugRadar;
        /// <summary>Determines if OP30 is to be simulated in No Hardware mode.</summary>
        private static bool _IgnoreOP30;
        /// <summary>Determines if Pegasus is to be simulated for mscreen.</summary>
        private static bool _IgnorePegasus;

        /// <summary>Determines if simnet is used.</summary>
        private static bool _UseSimNet;
        private static int _simnetVariable25msChannelUpdateRate;

        /// <summary>Determines if OP30 is enabled.</summary>
        private static bool _AlwaysUseOP30;

        /// <summary>Determines the default power down behavour.</summary>
        private static string _PowerDown;
        private static bool _DebugBacklight;

        private static string _CursorType;

        private static bool _ChannelPerformanceStatisticsEnabled;

        /// <summary>
        /// Initial FormBorderStyle setting, converted from the Windows registry
        /// 0 Navsuite is run in full screen.
        /// 1 Navsuite acts as a normal windows form but it can NOT be resized.
        /// 2 Navsuite acts as a normal windows form and can be resized.
        /// </summary>
        private static FormBorderStyle _FormBorderStyle;

        private static int _secondsBetweenUDPRequestGet;
        /// <summary>How many milliseconds the chart has to be stable before a redraw is allowed.</summary>
        private static int[] _RadarRedrawParams;
        /// <summary>By which factor the overaly is modified on zoom in/out.</summary>
        private static double _OverlayRedrawFactor;

        private static int _TimeIntervalOfNmea2000OutputInMS = 100;

        private static bool _EnableNmea2000Output;

        /// <summary>Port for NSTOOL's TCP Server.</summary>
        private static int _ServerPort;
        private static TimeSpan _RadarServerFacadeDefaultTimeout;
        private static TimeSpan _DataCacheServerFacadeDefaultTimeout;
        private static bool _AlarmManager;
        private static long _MusicLibrarySize;
        private static long _VideoLibrarySize;
        private static bool _AnalogueGauges;
        private static string _NavsuiteModifiableDataDirectory;
        private static string _NavsuiteStaticDataDirectory;
        private static int _RouteSelectSensitivity;
        private static string _NSDataShare;
        private static string _NMEAOutAddress;
        private static string _NMEAOutputPorts;
        private static string _NMEABaudRatePorts;
        private static string _NMEACfgPort;
        private static string _NCSCfgPort;
        private static bool _DrawImportLabelsOnly;
        private static bool _RouteEditRubberband;
        private static int _ChartUpdateDelay;
        #endregion

        private static bool _ShowDataSourceSelectionNeeded;

        private static bool _TopMenuOffOverride;

        private static bool _TopMenuOnOverride;

        /// <summary>
        /// The static constructor demands that every caller be signed with this strong-name key.
        /// Code that is not signed with it cannot trigger type initialization.
        /// </summary>
        [StrongNameIdentityPermission(SecurityAction.Demand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001006F1F6A263BACCEBA23AA9400DDE9354FE7779BF2CB7B79813971BCD9A66FB23692ACA9BC3786937DBF9FAC296E6C407C4EB3B71DFD8703A10311512639EF1A18B557EC1D8E2984EDA208E4C0D41B8D779552CB4795B0958EDECE2F0969A297CA6DCEA5D1A3DB09FB9CCB0D044BBDA1654CCFFDEBF8EF5A0E0DDB57885F4394C0")]
        static AppSettingsHelper()
        {
            // Every appSettings-backed field below depends on this collection, so it must be
            // assigned first. GetNavsuiteModifiableDataDirectory and
            // GetNavsuiteStaticDataDirectory also read it.
            appSettings = ConfigurationManager.AppSettings;

            // Required to support versions of windows where this key and value don't exist
            string dataShareIp = null;
            // Values stay null when the NavSuite registry key is absent. The comparisons below
            // then give false for most flags, but AlarmManager treats null as on.
            string windowedMode = null;
            string alarmManager = null;
            // These start at their "on" or "off" strings so that a missing registry key gives the
            // same result as a missing value.
            string showSplashImage = "1";
            string topMostForms = null;
            string performanceStatistics = null;
            string warningDialogs = "1";
            string showDataSource = "1";
            string disableAudibleAlarms = "0";

            // An empty product string falls through to the default branch of the product switch,
            // which selects Cyvofen.
            string product = string.Empty;
            string runNmeaIfMaster = null;
            string runNcsIfMaster = null;
            string topMenuOff = null;
            string topMenuOn = null;
            string debugRadar = null;

            string ignoreOP30 = null;

            string useSimNet = null;
            string alwaysUseOP30 = null;

            // This runs a WMI query while the type is being initialized, so the first use of any
            // setting pays for it, and any COM error other than a cancel fails the type.
            _IsMouseConnected = IsMouseConnectedNow();

            // Registry.LocalMachine is a shared static root key. Disposing it here follows the
            // same pattern used in ChannelDumpFilter.
            using (RegistryKey hklmKey = Registry.LocalMachine)
            {
                using (RegistryKey navsuiteKey = hklmKey.OpenSubKey(@"SOFTWARE\torrimex\NavSuite"))
                {
                    if (navsuiteKey != null)
                    {
                        // The "as string" casts give null for values stored as a non-string
                        // registry type, such as DWORD. The null then falls to each flag's non-"1"
                        // result or default branch.
                        windowedMode = navsuiteKey.GetValue("WindowedMode", "0") as string;
                        alarmManager = navsuiteKey.GetValue("AlarmManager") as string;
                        showSplashImage = navsuiteKey.GetValue("ShowSplashImage", "1") as string;
                        topMostForms = navsuiteKey.GetValue("AllowTopMostForms", "1") as string;
                        performanceStatistics = navsuiteKey.GetValue("ChannelPerformanceStatisticsEnabled", "1") as string;
                        warningDialogs = navsuiteKey.GetValue("ShowTermsAndConditions", "1") as string;
                        showDataSource = navsuiteKey.GetValue("ShowDataSourceSelectionNeeded", "1") as string;
                        disableAudibleAlarms = navsuiteKey.GetValue("DisableAudibleAlarms", "0") as string;
                        // This is read first because the UseSimNet default below depends on it.
                        product = navsuiteKey.GetValue("Product", "Cyvofen") as string;
                        runNmeaIfMaster = navsuiteKey.GetValue("RunNmeaIfMaster") as string;
                        runNcsIfMaster = navsuiteKey.GetValue("RunNcsIfMaster") as string;
                        topMenuOff = navsuiteKey.GetValue("TopMenuOffOverride") as string;
                        topMenuOn = navsuiteKey.GetValue("TopMenuOnOverride") as string;

                        using (RegistryKey eventMediatorKey = navsuiteKey.OpenSubKey("EventMediator"))
                        {
                            if (eventMediatorKey != null)
                            {
                                dataShareIp = eventMediatorKey.GetValue("MulticastAddress") as string;
                            }
                        }

                        debugRadar = navsuiteKey.GetValue("DebugRadar", "0") as string;
                        ignoreOP30 = navsuiteKey.GetValue("IgnoreOP30", "0") as string;
                        alwaysUseOP30 = navsuiteKey.GetValue("AlwaysUseOP30", "0") as string;
                        // UseSimNet defaults to off for Cyvofen and on for every other product
                        // name, including unknown ones.
                        useSimNet = navsuiteKey.GetValue("UseSimNet", product == "Cyvofen" ? "0" : "1") as string;
                        _PowerDown = navsuiteKey.GetValue("PowerDown", "Yes") as string;
                        // Equals against a boxed object is true only for the string "1"; a DWORD 1
                        // reads as false.
                        _DebugBacklight = "1".Equals(navsuiteKey.GetValue("DebugBacklight", "0"));

                        if (product == "Cyvofen")
                        {
                            // For Cyvofen, Pegasus is ignored exactly when AIS is off. A missing
                            // AIS appSetting makes bool.Parse throw here, inside the constructor.
                            _IgnorePegasus = !(bool.Parse(appSettings["AIS"]));
                            _CursorType = "Free";
                        }
                        else
                        {
                            _CursorType = navsuiteKey.GetValue("CursorType", "Canvas") as string;
                            _IgnorePegasus = "1".Equals(navsuiteKey.GetValue("IgnorePegasus", "0"));
                        }

                        _ShowAISSimulateOption = "1".Equals(navsuiteKey.GetValue("ShowAISSimulateOption", "0"));
                        
                        // This unboxing cast requires a DWORD value; a string value of the same
                        // name throws InvalidCastException. The default 4 is used only when the
                        // value is absent.
                        _simnetVariable25msChannelUpdateRate = (int) navsuiteKey.GetValue("SimnetChannel25msUpdateRate", 4);
                    }
                }
            }

            _NSDataShare = appSettings["NSData_Share"];
            // The modifiable directory lookup writes _NSDataShare, so it must run after the line
            // above reads the setting, or "NSData" would be overwritten.
            _NavsuiteModifiableDataDirectory = GetNavsuiteModifiableDataDirectory();
            _NavsuiteStaticDataDirectory = GetNavsuiteStaticDataDirectory();

            // Read in registry key name for DataShare (if it is specified)
            if (dataShareIp == null)
            {
                dataShareIp = appSettings["EventMediatorMulticastAddress"];
            }

            // The registry EventMediator address wins over the appSetting. If neither is present,
            // Parse(null) throws and the type fails to initialize.
            _EventMediatorMulticastAddress = IPAddress.Parse(dataShareIp);

            // The registry value takes precedence; the appSetting is only a fallback. Missing in
            // both places makes ToLower below throw on null.
            if (runNmeaIfMaster == null)
            {
                runNmeaIfMaster = appSettings["RunNmeaIfMaster"];
            }

            // The "1" check comes first, so only values other than "1" are lowercased. Any text
            // other than "1" or "true" gives false.
            _RunNmeaIfMaster = (runNmeaIfMaster == "1" || runNmeaIfMaster.ToLower() == "true");

            if (runNcsIfMaster == null)
            {
                runNcsIfMaster = appSettings["RunNcsIfMaster"];
            }

            _RunNcsIfMaster = (runNcsIfMaster == "1" || runNcsIfMaster.ToLower() == "true");

            string port = appSettings["EventMediatorMulticastPort"];
            // Each int.Parse here throws on a missing or non-numeric setting. Because this is the
            // static constructor, that failure surfaces as TypeInitializationException on every
            // later access.
            _EventMediatorMulticastPort = int.Parse(port);

            string ttl = appSettings["EventMediatorMulticastTTL"];
            _EventMediatorMulticastTTL = int.Parse(ttl);

            _ChannelDataListenerMulticastAddress = IPAddress.Parse(appSettings["ChannelDataListenerMulticastAddress"]);
            _UDPChannelDataListenerMulticastAddress = IPAddress.Parse(appSettings["UDPChannelDataListenerMulticastAddress"]);

            string channelPort = appSettings["ChannelDataListenerMulticastPort"];
            _ChannelDataListenerMulticastPort = int.Parse(channelPort);
            string udpChannelPort = appSettings["UDPChannelDataListenerMulticastPort"];
            _UDPChannelDataListenerMulticastPort = int.Parse(udpChannelPort);
            string udpChannelSenderPort = appSettings["UDPChannelDataSenderMulticastPort"];
            _UDPChannelDataSenderMulticastPort = int.Parse(udpChannelSenderPort);
            string channelSenderPort = appSettings["ChannelDataSenderPort"];
            _ChannelDataSenderPort = int.Parse(channelSenderPort);

            string channel_ttl = appSettings["ChannelDataListenerMulticastTTL"];
            _ChannelDataListenerMulticastTTL = int.Parse(channel_ttl);

            // Event Mediator
            string evsendtimeout = appSettings["EventMediatorSendTimeout"];
            _EventMediatorSendTimeout = int.Parse(evsendtimeout);

            string evdupcount = appSettings["EventMediatorDuplicateSendCount"];
            _EventMediatorDuplicateSendCount = int.Parse(evdupcount);

            string evsendretries = appSettings["EventMediatorSendRetries"];
            _EventMediatorSendRetries = int.Parse(evsendretries);

            // Port for the NSTOOL's Server
            string nsToolPort = appSettings["ServerPort"];
            _ServerPort = int.Parse(nsToolPort);

            string dataCachePayloadSize = appSettings["MaxDataCacheUpdatePayloadSize"];
            _MaxDataCacheUpdatePayloadSize = int.Parse(dataCachePayloadSize);

            // Data cache master node status settings
            string statusPeriod = appSettings["NodeStatusNotificationPeriod"];
            _NodeStatusNotificationPeriod = int.Parse(statusPeriod);

            // How long to keep master status dialog open after conflict resolution
            string keepDialogOpenMilliseconds = appSettings["MillisecondsToKeepMasterStatusFormOpenAfterConflictResolution"];
            _MillisecondsToKeepMasterStatusDialogOpenAfterConflictResolution = int.Parse(keepDialogOpenMilliseconds);

            string statusTimeout = appSettings["NodeStatusNotificationTimeoutPeriod"];
            _NodeStatusNotificationTimeoutPeriod = int.Parse(statusTimeout);

            // Timeout when making calls from the MAS via DCOM to the ModelServer
            string modelServerTimeout = appSettings["ModelServerFacadeDefaultTimeout"];
            // The configured value is read as whole milliseconds. For example, 5000 becomes a
            // five-second TimeSpan.
            _ModelServerFacadeDefaultTimeout = TimeSpan.FromMilliseconds(int.Parse(modelServerTimeout));

            // Timeout when making calls from the ModelServer via DCOM to the RadarServerController
            string radarServerTimeout = appSettings["RadarServerFacadeDefaultTimeout"];
            _RadarServerFacadeDefaultTimeout = TimeSpan.FromMilliseconds(int.Parse(radarServerTimeout));

            // Timeout when making calls from the MAS via DCOM to the DataCacheServer
            string dataCacheServerTimeout = appSettings["DataCacheServerFacadeDefaultTimeout"];
            _DataCacheServerFacadeDefaultTimeout = TimeSpan.FromMilliseconds(int.Parse(dataCacheServerTimeout));

            // Maximum number of automatic backups to be taken
            string max_backups = appSettings["MaxAutomaticBackups"];
            _MaxAutomaticBackups = int.Parse(max_backups);

            // Maximum number of automatic backups to be taken per hour
            string max_backups_per_hour = appSettings["MaxAutomaticBackupsPerHour"];
            _MaxAutomaticBackupsPerHour = int.Parse(max_backups_per_hour);

            // Maximum number of automatic backups to be taken per day
            string max_backups_per_day = appSettings["MaxAutomaticBackupsPerDay"];
            _MaxAutomaticBackupsPerDay = int.Parse(max_backups_per_day);

            // Maximum number of manual backups to be taken
            string max_manual_backups = appSettings["MaxManualBackups"];
            _MaxManualBackups = int.Parse(max_manual_backups);

            // Time between automatic local data backups
            string seconds_between_automatic_local_data_backups = appSettings["SecondsBetweenAutomaticLocalDataBackups"];
            _SecondsBetweenAutomaticLocalDataBackups = int.Parse(seconds_between_automatic_local_data_backups);

            // Time between automatic global data backups
            string seconds_between_automatic_global_data_backups = appSettings["SecondsBetweenAutomaticGlobalDataBackups"];
            _SecondsBetweenAutomaticGlobalDataBackups = int.Parse(seconds_between_automatic_global_data_backups);

            // Time between automatic navigation data backups
            string seconds_between_automatic_navigation_data_backups = appSettings["SecondsBetweenAutomaticNavigationDataBackups"];
            _SecondsBetweenAutomaticNavigationDataBackups = int.Parse(seconds_between_automatic_navigation_data_backups);

            // Time between global data backup synchronizations
            string seconds_between_global_data_backup_synchronizations = appSettings["SecondsBetweenGlobalDataBackupSynchronizations"];
            _SecondsBetweenGlobalDataBackupSynchronizations = int.Parse(seconds_between_global_data_backup_synchronizations);

            // Time between navigation data backup synchronizations
            string seconds_between_navigation_data_backup_synchronizations = appSettings["SecondsBetweenNavigationDataBackupSynchronizations"];
            _SecondsBetweenNavigationDataBackupSynchronizations = int.Parse(seconds_between_navigation_data_backup_synchronizations);

            // Minimum time allowed between local data backups
            string min_time_between_local_data_backups = appSettings["MinSecondsBetweenLocalDataBackups"];
            _MinSecondsBetweenLocalDataBackups = int.Parse(min_time_between_local_data_backups);

            // Minimum time allowed between global data backups
            string min_time_between_global_data_backups = appSettings["MinSecondsBetweenGlobalDataBackups"];
            _MinSecondsBetweenGlobalDataBackups = int.Parse(min_time_between_global_data_backups);

            // Minimum time allowed between navigation data backups
            string min_time_between_navigation_data_backups = appSettings["MinSecondsBetweenNavigationDataBackups"];
            _MinSecondsBetweenNavigationDataBackups = int.Parse(min_time_between_navigation_data_backups);

            string throw_ms_exceptions = appSettings["RaiseMasterStatusExceptions"];
            // Only the exact string "1" enables this, so "true" counts as off.
            _RaiseMasterStatusExceptions = (throw_ms_exceptions == "1");

            // Time to wait until the master status flags are not changed before recalculating them in milliseconds
            string master_status_flags_stable_timer_duration = appSettings["MasterStatusFlagsStableTimerDurationInMilliseconds"];
            _MasterStatusFlagsStableTimerDurationInMilliseconds = int.Parse(master_status_flags_stable_timer_duration);

            // Master status calculation interval in milliseconds
            string master_status_calculation_interval = appSettings["MasterStatusCalculationIntervalInMilliseconds"];
            _MasterStatusCalculationIntervalInMilliseconds = int.Parse(master_status_calculation_interval);

            // Parameter used to decide when we are on or off a route 
            string routeSelectSensitivity = appSettings["RouteSelectSensitivity"];
            _RouteSelectSensitivity = int.Parse(routeSelectSensitivity);

            string secondsBetweenUDPRequestGet = appSettings["SecondsBetweenUDPRequestGet"];
            _secondsBetweenUDPRequestGet = int.Parse(secondsBetweenUDPRequestGet);

            // Period to wait before retrying chart initialization
            string retry_chart_init = appSettings["RetryChartInitializationPeriod"];
            _RetryChartInitializationPeriod = int.Parse(retry_chart_init);

            // Millisecond timeout to use when invoking calls on DCOM objects
            string dcomTimeout = appSettings["DCOMTimeout"];
            _DCOMTimeout = int.Parse(dcomTimeout);

            _NewOriginWhenMovingActiveWaypoint = appSettings["NewOriginWhenMovingActiveWaypoint"] == "1";
            _NMEAOutAddress = appSettings["NMEAOutAddress"];
            _NMEAOutputPorts = appSettings["NMEAOutputPorts"];
            _NMEABaudRatePorts = appSettings["NMEABaudRatePorts"];
            _NMEACfgPort = appSettings["NMEACfgPort"];
            _NCSCfgPort = appSettings["NCSCfgPort"];
            // Any value other than "0" turns this on, including a missing setting (null).
            _RouteEditRubberband = appSettings["RouteEditRubberBand"] != "0";

            _DrawImportLabelsOnly = appSettings["DrawImportLabelsOnly"] != "0";
            _ChartUpdateDelay = int.Parse(appSettings["ChartUpdateDelay"]);
            _OverlayRedrawFactor = double.Parse(appSettings["OverlayRedrawFactor"]);
            // Alarm manager stays on unless the registry sets a value other than "1". It is also
            // on when the NavSuite key or the value is absent.
            _AlarmManager = alarmManager == "1" || alarmManager == null;
            _ShowSplashImage = showSplashImage == "1";
            _TopMenuOffOverride = topMenuOff == "1";
            _TopMenuOnOverride = topMenuOn == "1";
            _AllowTopMostForms = topMostForms == "1";
            _ChannelPerformanceStatisticsEnabled = performanceStatistics == "1";
            _ShowTermsAndConditions = warningDialogs == "1";
            _ShowDataSourceSelectionNeeded = showDataSource == "1";
            _DisableAudibleAlarms = disableAudibleAlarms == "1";
            _DebugRadar = debugRadar == "1";
            _UseSimNet = useSimNet == "1";
            _AlwaysUseOP30 = alwaysUseOP30 == "1";

            // Unknown product names are treated as Cyvofen. Only Lornevia honours the IgnoreOP30
            // registry flag; Cyvofen always ignores OP30.
            switch (product)
            {
                case "Lornevia":
                    _Product = ProductCode.Lornevia;
                    // The image base path is the enum member's name, so renaming a ProductCode
                    // member changes the resource folder looked up.
                    _ImageResourceBasePath = ProductCode.Lornevia.ToString();
                    _IgnoreOP30 = ignoreOP30 == "1";
                    break;
                case "Cyvofen":
                    _Product = ProductCode.Cyvofen;
                    _ImageResourceBasePath = ProductCode.Cyvofen.ToString();
                    _IgnoreOP30 = true;
                    break;
                default:
                    _Product = ProductCode.Cyvofen;
                    _ImageResourceBasePath = ProductCode.Cyvofen.ToString();
                    _IgnoreOP30 = true;
                    break;
            }

            // Any windowed-mode value other than "1" or "2", including null, falls back to
            // borderless full screen.
            switch (windowedMode)
            {
                case "0":
                    _FormBorderStyle = FormBorderStyle.None;
                    break;
                case "1":
                    _FormBorderStyle = FormBorderStyle.FixedSingle;
                    break;
                case "2":
                    _FormBorderStyle = FormBorderStyle.Sizable;
                    break;
                default:
                    _FormBorderStyle = FormBorderStyle.None;
                    break;
            }

            _MusicLibrarySize = Int64.Parse(appSettings["MusicLibrarySize"]);
            _VideoLibrarySize = Int64.Parse(appSettings["VideoLibrarySize"]);
            _AnalogueGauges = bool.Parse(appSettings["UseAnalogueGauges"]);
            _SystemTimeCounter = int.Parse(appSettings["SystemTimeCounter"]);
            _WeatherEnabled = bool.Parse(appSettings["WeatherEnabled"]);
            _WeatherDebugEnabled = bool.Parse(appSettings["WeatherDebugEnabled"]);
            _WeatherDebugSymbolsEnabled = bool.Parse(appSettings["WeatherDebugSymbolsEnabled"]);
            _WeatherOverlayFactor = double.Parse(appSettings["WeatherOverlayFactor"]);
            _WeatherBitMapWidth = int.Parse(appSettings["WeatherBitMapWidth"]);
            _WeatherDataErasingEnabled = bool.Parse(appSettings["WeatherDataErasingEnabled"]);
            _WeatherCoordRecImageMaxWidth = int.Parse(appSettings["WeatherCoordRecImageMaxWidth"]);
            _WeatherOverlaysLimit = int.Parse(appSettings["WeatherOverlaysLimit"]);
            _WeatherQuickCombos1 = appSettings["WeatherQuickCombos1"];
            _WeatherQuickCombos2 = appSettings["WeatherQuickCombos2"];
            _WeatherQuickCombos3 = appSettings["WeatherQuickCombos3"];
            _WeatherQuickCombos4 = appSettings["WeatherQuickCombos4"];
            _WeatherQuickCombos5 = appSettings["WeatherQuickCombos5"];
            _WeatherQuickCombosNumber = int.Parse(appSettings["WeatherQuickCombosNumber"]);
            // This reads Product, so it must stay after the product switch above; before it,
            // Product would still hold the enum default.
            _AIS = bool.Parse(appSettings["AIS"]) || Product == ProductCode.Lornevia;  // AIS Is always enabled for Lornevia
            _AISInternalSimulationEnabled = bool.Parse(appSettings["AISInternalSimulationEnabled"]);
            _AISLostShipTimeOutInSec = int.Parse(appSettings["AISLostShipTimeOutInSec"]);
            _AISGoneShipTimeOutInSec = int.Parse(appSettings["AISGoneShipTimeOutInSec"]);
            _AISCountShipsLimit = int.Parse(appSettings["AISCountShipsLimit"]);
            _AISCountMessagesLimit = int.Parse(appSettings["AISCountMessagesLimit"]);
            _AISTimeoutFactor = double.Parse(appSettings["AISTimeoutFactor"]);
            _AISTimeoutExtension = double.Parse(appSettings["AISTimeoutExtension"]);
            _AISTimeoutMinimum = double.Parse(appSettings["AISTimeoutMinimum"]);

            _RadarSendSogCogToTheRadarNetworkModuleEnabled = bool.Parse(appSettings["RadarSendSogCogToTheRadarNetworkModuleEnabled"]);
            _RadarSendSogCogToTheRadarNetworkModuleTimeInterval = int.Parse(appSettings["RadarSendSogCogToTheRadarNetworkModuleTimeInterval"]);
            _RadarSendSogCogToTheRadarNetworkModuleSpeedTypePreferance = int.Parse(appSettings["RadarSendSogCogToTheRadarNetworkModuleSpeedTypePreferance"]);
            _RadarSendSogCogToTheRadarNetworkModuleDirectionTypePreferance = int.Parse(appSettings["RadarSendSogCogToTheRadarNetworkModuleDirectionTypePreferance"]);
            _EnableSendingCommandToCancelGZAlarm = bool.Parse(appSettings["EnableSendingCommandToCancelGZAlarm"]);
            _RadarDoRangeCheckOnEveryChangeFromServer = bool.Parse(appSettings["RadarDoRangeCheckOnEveryChangeFromServer"]);

            _RadarTargetHistoryDrawingTension = float.Parse(appSettings["RadarTargetHistoryDrawingTension"]);

            _AISSimulatorMinAisSourceDistanceInNM = int.Parse(appSettings["AISSimulatorMinAisSourceDistanceInNM"]);
            _EngineSimulatorEnabled = bool.Parse(appSettings["EngineChannelsSimulatorEnabled"]);
            _SimNetVarTimeOutInSec = int.Parse(appSettings["SimNetVarTimeOutInSec"]);
            _EnableNmea2000Output = bool.Parse(appSettings["EnableNmea2000Output"]);
            // This overwrites the initializer value of 100, so a missing setting throws here and
            // the initializer never takes effect.
            _TimeIntervalOfNmea2000OutputInMS = int.Parse(appSettings["TimeIntervalOfNmea2000OutputInMS"]);
        }

        /// <summary>
        /// Resolves the productConfig element for the current product once and caches it. The lock
        /// keeps concurrent first readers from building it twice.
        /// </summary>
        private static ProductConfigurationElement CurrentProductConfiguration
        {
            get
            {
                lock (_productConfigLock)
                {
                    if (_productConfig == null)
                    {
                        ProductConfigurationSection section = (ProductConfigurationSection) ConfigurationManager.GetSection(ProductConfigurationSection.SectionName);
                        if (section == null)
                        {
                            throw new ConfigurationErrorsException("Missing productConfig section");
                        }

                        // Lookup keys on the resolved ProductCode, so an unknown registry product
                        // name looks up the Cyvofen element.
                        _productConfig = section.Products[Product];

                        // On either failure nothing is cached, so each later access repeats the
                        // lookup and throws again.
                        if (_productConfig == null)
                        {
                            throw new ConfigurationErrorsException("No productConfig element for product : " + Product);
                        }
                    }
                }

                return _productConfig;
            }
        }

        /// <summary>
        /// Indicates have the Output AIS SIMULATE option shoud be shown in NCSManager.
        /// </summary>
        public static bool ShowAISSimulateOption
        {
            get { return _ShowAISSimulateOption; }
        }

        /// <summary>
        /// Indicates if the Automatic Identification System (AIS) feature is in use.
        /// </summary>
        public static bool AIS
        {
            get { return _AIS; }
        }

        /// <summary>
        /// Indicates if Automatic Identification System (AIS) is in use for any reason.
        /// </summary>
        public static bool UseAIS
        {
            // Is always true for Lornevia
            get { return (Product == ProductCode.Lornevia) || AIS; }
        }
    
        /// <summary>
        /// Minimal allowed distance from GPS position.
        /// </summary>
        public static int AISSimulatorMinAisSourceDistanceInNM
        {
            get { return _AISSimulatorMinAisSourceDistanceInNM; }
        }

        /// <summary>
        /// Indicates if internal (by NSTOOL) AIS targets simulation is enabled.
        /// </summary>
        public static bool AISInternalSimulationEnabled
        {
            get { return _AISInternalSimulationEnabled; }
        }

        /// <summary>
        /// Maximal allowed number of ships.
        /// </summary>
        public static int AISCountShipsLimit
        {
            get { return _AISCountShipsLimit; }
        }

        /// <summary>
        /// Maximal allowed number of messages.
        /// </summary>
        public static int AISCountMessagesLimit
        {
            get { return _AISCountMessagesLimit; }
        }

        /// <summary>
        /// Time for AIS ships without course and speed will be divided by this value.
        /// </summary>
        public static double AISTimeoutFactor
        {
            get { return _AISTimeoutFactor; }
        }

        /// <summary>
        /// Time that will be added for AIS ships with course and speed.
        /// </summary>
        public static double AISTimeoutExtension
        {
            get { return _AISTimeoutExtension; }
        }

        /// <summary>
        /// Minimum time that should be passed after ship message to make it become trusted.
        /// </summary>
        public static double AISTimeoutMinimum
        {
            get { return _AISTimeoutMinimum; }
        }
        /// <summary>
        /// Slicing factor for the weather data. Values from 1 to 80.
        /// </summary>
        public static int WeatherBitMapWidth
        {
            get { return _WeatherBitMapWidth; }
        }

        /// <summary>
        /// Number of weather overlay quick combos.
        /// </summary>
        public static int WeatherQuickCombosNumber
        {
            get { return _WeatherQuickCombosNumber; }
        }

        /// <summary>
        /// Specifies weather overlay weather charts shown in quick combos.
        /// </summary>
        public static string WeatherQuickCombos1
        {
            get { return _WeatherQuickCombos1; }
        }

        /// <summary>
        /// Specifies weather overlay weather charts shown in quick combos.
        /// </summary>
        public static string WeatherQuickCombos2
        {
            get { return _WeatherQuickCombos2; }
        }

        /// <summary>
        /// Specifies weather overlay weather charts shown in quick combos.
        /// </summary>
        public static string WeatherQuickCombos3
        {
            get { return _WeatherQuickCombos3; }
        }

        /// <summary>
        /// Specifies weather overlay weather charts shown in quick combos.
        /// </summary>
        public static string WeatherQuickCombos4
        {
            get { return _WeatherQuickCombos4; }
        }

        /// <summary>
        /// Specifies weather overlay weather charts shown in quick combos.
        /// </summary>
        public static string WeatherQuickCombos5
        {
            get { return _WeatherQuickCombos5; }
        }

        /// <summary>
        /// Maximum allowed number of weather bitmap types (templates) to be shown.
        /// </summary>
        public static int WeatherOverlaysLimit
        {
            get { return _WeatherOverlaysLimit; }
        }

        /// <summary>
        /// Maximum width of the weather coordinate recognition image.
        /// </summary>
        public static int WeatherCoordRecImageMaxWidth
        {
            get { return _WeatherCoordRecImageMaxWidth; }
        }

        /// <summary>
        /// Amount by which the weather overlay is factored (size upscaled) when drawn.
        /// </summary>
        public static double WeatherOverlayFactor
        {
            get { return _WeatherOverlayFactor; }
        }

        /// <summary>
        /// Indicates if the weather feature has been enabled.
        /// </summary>
        public static bool WeatherEnabled
        {
            get { return _WeatherEnabled; }
        }

        /// <summary>
        /// Indicates if debugging information should be displayed on the screen.
        /// </summary>
        public static bool WeatherDebugEnabled
        {
            get { return _WeatherDebugEnabled; }
        }

        /// <summary>
        /// Indicates if plain or symbol characters should be used as
        /// weather debugging information.
        /// </summary>
        public static bool WeatherDebugSymbolsEnabled
        {
            get { return _WeatherDebugSymbolsEnabled; }
        }

        /// <summary>Indicates if the engine simulator has been enabled.</summary>
        public static bool EngineSimulatorEnabled
        {
            get { return _EngineSimulatorEnabled; }
        }

        /// <summary>Determines the variable for the red point in the track history.</summary>
        public static float RadarTargetHistoryDrawingTension
        {
            get { return _RadarTargetHistoryDrawingTension; }
        }


        public static bool EnableSendingCommandToCancelGZAlarm
        {
            get { return _EnableSendingCommandToCancelGZAlarm; }
        }

        public static bool RadarDoRangeCheckOnEveryChangeFromServer
        {
            get { return _RadarDoRangeCheckOnEveryChangeFromServer; }
        }

        /// <summary>Amount of seconds until a variable times out.</summary>
        public static int SimNetVarTimeOutInSec
        {
            get { return _SimNetVarTimeOutInSec; }
        }

        public static int RadarSendSogCogToTheRadarNetworkModuleTimeInterval
        {
            get { return _RadarSendSogCogToTheRadarNetworkModuleTimeInterval; }
        }

        public static int RadarSendSogCogToTheRadarNetworkModuleSpeedTypePreferance
        {
            get { return _RadarSendSogCogToTheRadarNetworkModuleSpeedTypePreferance; }
        }

        public static int RadarSendSogCogToTheRadarNetworkModuleDirectionTypePreferance
        {
            get { return _RadarSendSogCogToTheRadarNetworkModuleDirectionTypePreferance; }
        }

        public static bool RadarSendSogCogToTheRadarNetworkModuleEnabled
        {
            get { return _RadarSendSogCogToTheRadarNetworkModuleEnabled; }
        }



        /// <summary>
        /// Time after which the missing (not updated) ship will be put in doubt status.
        /// </summary>
        public static int AISLostShipTimeOutInSec
        {
            get { return _AISLostShipTimeOutInSec; }
        }
        /// <summary>
        /// Time after which the missing (not updated) ship (again unconfirmed) will be considered gone.
        /// </summary>
        public static int AISGoneShipTimeOutInSec
        {
            get { return _AISGoneShipTimeOutInSec; }
        }


        /// <summary>
        /// Indicates if weather bitmap should be erased or merged before showing new weather data.
        /// </summary>
        public static bool WeatherDataErasingEnabled
        {
            get { return _WeatherDataErasingEnabled; }
        }

        #region Chart Application Configuration

        /// <summary>Tells if we should always set a new origin when moving the current waypoint.</summary>
        public static bool NewOriginWhenMovingActiveWaypoint
        {
            get { return _NewOriginWhenMovingActiveWaypoint; }
        }

        #endregion

        #region Configurable DCOM Management

        /// <summary>Millisecond timeout to use when invoking calls on DCOM objects.</summary>
        public static int DCOMTimeout
        {
            get { return _DCOMTimeout; }
        }

        /// <summary>Time to wait before retrying the chart manager initialization.</summary>
        public static int RetryChartInitializationPeriod
        {
            get { return _RetryChartInitializationPeriod; }
        }

        #endregion

        #region Misc Settings

        /// <summary>Indicates if Navsuite should run NMEA when we are the master.</summary>
        public static bool RunNmeaIfMaster
        {
            get { return _RunNmeaIfMaster; }
        }

        /// <summary>Indicates if Navsuite should run NCS when we are the master.</summary>
        public static bool RunNcsIfMaster
        {
            get { return _RunNcsIfMaster; }
        }

        /// <summary>Disables audible alarms.</summary>
        public static bool DisableAudibleAlarms
        {
            get { return _DisableAudibleAlarms; }
        }

        /// <summary>Indicates the set of behavioural differences between the Navsuite products.</summary>
        public static ProductCode Product
        {
            get { return _Product; }
        }

        /// <summary>Indicates the root location of product specific images.</summary>
        public static string ImageResourceBasePath
        {
            get { return _ImageResourceBasePath; }
        }

        #endregion

        #region Event Mediator server settings

        /// <summary>Toggle for raising exceptions when the master status fails to be determined.</summary>
        public static bool RaiseMasterStatusExceptions
        {
            get { return _RaiseMasterStatusExceptions; }
        }

        #endregion

        #region Automatic Backup Settings

        /// <summary>The maximum number of automatic backups that are allowed to be taken per hour.</summary>
        public static int MaxAutomaticBackupsPerHour
        {
            get { return _MaxAutomaticBackupsPerHour; }
        }

        /// <summary>The maximum number of automatic backups that are allowed to be taken per day.</summary>
        public static int MaxAutomaticBackupsPerDay
        {
            get { return _MaxAutomaticBackupsPerDay; }
        }

        /// <summary>The maximum number of automatic backups that are allowed to be taken.</summary>
        public static int MaxAutomaticBackups
        {
            get { return _MaxAutomaticBackups; }
        }

        /// <summary>The maximum number of manual backups that are allowed to be taken.</summary>
        public static int MaxManualBackups
        {
            get { return _MaxManualBackups; }
        }

        /// <summary>The number of seconds between (automatic) global data backup synchronizations.</summary>
        public static int SecondsBetweenGlobalDataBackupSynchronizations
        {
            get { return _SecondsBetweenGlobalDataBackupSynchronizations; }
        }

        /// <summary>The number of seconds between (automatic) navigation data backup synchronizations.</summary>
        public static int SecondsBetweenNavigationDataBackupSynchronizations
        {
            get { return _SecondsBetweenNavigationDataBackupSynchronizations; }
        }

        /// <summary>The duration of the master status flags stable timer in milliseconds.</summary>
        public static int MasterStatusFlagsStableTimerDurationInMilliseconds
        {
            get { return _MasterStatusFlagsStableTimerDurationInMilliseconds; }
        }

        /// <summary>The interval in milliseconds for master status calculation.</summary>
        public static int MasterStatusCalculationIntervalInMilliseconds
        {
            get { return _MasterStatusCalculationIntervalInMilliseconds; }
        }

        /// <summary>The number of seconds that have to pass from the time a local data backup was taken before another local data backup may be taken.</summary>
        public static int MinSecondsBetweenLocalDataBackups
        {
            get { return _MinSecondsBetweenLocalDataBackups; }
        }

        /// <summary>The number of seconds that have to pass from the time a global data backup was taken before another global data backup may be taken.</summary>
        public static int MinSecondsBetweenGlobalDataBackups
        {
            get { return _MinSecondsBetweenGlobalDataBackups; }
        }

        /// <summary>The number of seconds that have to pass from the time a navigation data backup was taken before another navigation data backup may be taken.</summary>
        public static int MinSecondsBetweenNavigationDataBackups
        {
            get { return _MinSecondsBetweenNavigationDataBackups; }
        }

        /// <summary>The number of seconds between automatic local data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        public static int SecondsBetweenAutomaticLocalDataBackups
        {
            get { return _SecondsBetweenAutomaticLocalDataBackups; }
        }

        /// <summary>The number of seconds between automatic global data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        public static int SecondsBetweenAutomaticGlobalDataBackups
        {
            get { return _SecondsBetweenAutomaticGlobalDataBackups; }
        }

        /// <summary>The number of seconds between automatic navigation data backups.  Set to 0 if no automatic local data backups are to be taken.</summary>
        public static int SecondsBetweenAutomaticNavigationDataBackups
        {
            get { return _SecondsBetweenAutomaticNavigationDataBackups; }
        }

        /// <summary>The number of milliseconds that the solving conflict master status dialog remains open after the conflict is resolved.</summary>
        public static int MillisecondsToKeepMasterStatusDialogOpenAfterConflictResolution
        {
            get { return _MillisecondsToKeepMasterStatusDialogOpenAfterConflictResolution; }
        }

        #endregion

        #region UI Settings

        /// <summary>Indicates if the startup splash image is to be shown.</summary>
        public static bool ShowSplashImage
        {
            get { return _ShowSplashImage; }
        }

        /// <summary>Indicates if the terms and conditions shoud be shown at startup.</summary>
        public static bool ShowTermsAndConditions
        {
            get { return _ShowTermsAndConditions; }
        }

        /// <summary>
        /// Get whether the source-selection task must be added or not. 
        /// This will happen only once, on the very first PP lounch.
        /// </summary>
        public static bool ShowDataSourceSelectionNeeded
        {
            get { return _ShowDataSourceSelectionNeeded; }
        }

        public static bool TopMenuOffOverride
        {
            get { return _TopMenuOffOverride; }
        }

        public static bool TopMenuOnOverride
        {
            get { return _TopMenuOnOverride; }
        }

        #endregion

        #region Event Mediator Settings

        /// <summary>Port for NSTOOL's TCP Server.</summary>
        public static int ServerPort
        {
            get { return _ServerPort; }
        }

        /// <summary>The default multicast address to be used by the event mediator.</summary>
        public static IPAddress EventMediatorMulticastAddress
        {
            get { return _EventMediatorMulticastAddress; }
        }

        /// <summary>The default multicast port that the event mediator listens on to receive events.</summary>
        public static int EventMediatorMulticastPort
        {
            get { return _EventMediatorMulticastPort; }
        }

        /// <summary>Cyvofen only App setting.</summary>
        public static int SystemTimeCounter
        {
            get { return _SystemTimeCounter; }
        }

        /// <summary>The multicast address to be used by the data cache channel data listener.</summary>
        public static IPAddress ChannelDataListenerMulticastAddress
        {
            get { return _ChannelDataListenerMulticastAddress; }
        }

        /// <summary>The multicast address to be used by the data cache channel data listener.</summary>
        public static IPAddress UDPChannelDataListenerMulticastAddress
        {
            get { return _UDPChannelDataListenerMulticastAddress; }
        }

        /// <summary>The multicast port to be used by the data cache channel data listener.</summary>
        public static int ChannelDataListenerMulticastPort
        {
            get { return _ChannelDataListenerMulticastPort; }
        }

        /// <summary>The multicast port to be used by the data cache channel data listener.</summary>
        public static int UDPChannelDataListenerMulticastPort
        {
            get { return _UDPChannelDataListenerMulticastPort; }
        }

        /// <summary>The multicast port to be used by the data cache channel data listener.</summary>
        public static int UDPChannelDataSenderMulticastPort
        {
            get { return _UDPChannelDataSenderMulticastPort; }
        }

        /// <summary>The Time To Live value to be used by the data cache channel data listener.</summary>
        public static int ChannelDataListenerMulticastTTL
        {
            get { return _ChannelDataListenerMulticastTTL; }
        }

        /// <summary>The port that the Channel Manager data sender will listen on.</summary>
        public static int ChannelDataSenderPort
        {
            get { return _ChannelDataSenderPort; }
        }

        /// <summary>The Time To Live value to be used by the event mediator.</summary>
        public static int EventMediatorMulticastTTL
        {
            get { return _EventMediatorMulticastTTL; }
        }

        /// <summary>How long the event mediator should wait (in milliseconds) for an event sink
        /// to confirm that it received an event before attempting to resend.</summary>
        public static int EventMediatorSendTimeout
        {
            get { return _EventMediatorSendTimeout; }
        }

        /// <summary>How many times the event mediator should send an event to a sink.</summary>
        public static int EventMediatorDuplicateSendCount
        {
            get { return _EventMediatorDuplicateSendCount; }
        }

        /// <summary>The number of times the event mediator should attempt to resend an event to a sink
        /// when a confirmation is not received before the timeout expires.</summary>
        public static int EventMediatorSendRetries
        {
            get { return _EventMediatorSendRetries; }
        }

        /// <summary>The maximum payload that can sent from the data cache master to a remote data cache over UDP.</summary>
        public static int MaxDataCacheUpdatePayloadSize
        {
            get { return _MaxDataCacheUpdatePayloadSize; }
        }

        /// <summary>Period (in milliseconds) used when scheduling node status messages.</summary>
        public static int NodeStatusNotificationPeriod
        {
            get { return _NodeStatusNotificationPeriod; }
        }

        /// <summary>Timeout (in milliseconds) to apply to node status messages.</summary>
        public static int NodeStatusNotificationTimeoutPeriod
        {
            get { return _NodeStatusNotificationTimeoutPeriod; }
        }

        /// <summary>Value for the model server facade calls via DCOM to use, if overridden by the callers.</summary>
        public static TimeSpan ModelServerFacadeDefaultTimeout
        {
            get { return _ModelServerFacadeDefaultTimeout; }
        }

        /// <summary>Default value for the RadarServerController facade calls via DCOM to use, if overridden by the callers.</summary>
        public static TimeSpan RadarServerFacadeDefaultTimeout
        {
            get { return _RadarServerFacadeDefaultTimeout; }
        }

        /// <summary>Default value for the data cache server facade calls via DCOM to use, if overridden by the callers.</summary>
        public static TimeSpan DataCacheServerFacadeDefaultTimeout
        {
            get { return _DataCacheServerFacadeDefaultTimeout; }
        }

        #endregion

        /// <summary>Indicates if the alarm manager is switched on.</summary>
        public static bool AlarmManagerOn
        {
            get { return _AlarmManager; }
        }

        public static long MusicLibrarySize
        {
            get { return _MusicLibrarySize; }
        }

        public static long VideoLibrarySize
        {
            get { return _VideoLibrarySize; }
        }

        /// <summary>Indicates if analogue gauges are to be used.</summary>
        public static bool AnalogueGauges
        {
            get { return _AnalogueGauges; }
        }

        /// <summary>Indicates if the allow top most forms setting is on or off.</summary>
        public static bool AllowTopMostForms
        {
            get { return _AllowTopMostForms; }
        }

        /// <summary>Determines if the radar operates in No Hardware mode.</summary>
        public static bool DebugRadar
        {
            get { return _DebugRadar; }
        }

        /// <summary>Determines if OP30 is to be simulated in No Hardware mode.</summary>
        public static bool IgnoreOP30
        {
            get { return _IgnoreOP30;}
        }

        /// <summary>Determines if Pegasus is to be simulated for mscreen.</summary>
        public static bool IgnorePegasus
        {
            get { return _IgnorePegasus; }
        }

        /// <summary>Determines if simnet is used.</summary>
        public static bool UseSimNet
        {
            get { return _UseSimNet; }
        }

        /// <summary>How often we should update the 25ms utc channels via simnet.</summary>
        public static int SimnetVariable25msChannelUpdateRate
        {
            get { return _simnetVariable25msChannelUpdateRate; }
        }
        /// <summary>Determines if OP30 is to be used for Pegasus.</summary>
        public static bool AlwaysUseOP30
        {
            get { return _AlwaysUseOP30;}
        }

        /// <summary>Gets the default power down behavour</summary>
        public static string PowerDown { get { return _PowerDown; } }

        public static bool DebugBacklight
        {
            get { return _DebugBacklight; }
        }

        /// <summary>
        /// Gets the checkbox setting
        /// </summary>
        public static bool PowerDownAll
        {
            // Unlike the cached flags, this and the similar properties below read appSettings on
            // every access, and their parsing errors surface at the caller rather than at startup.
            get { return appSettings["PowerDownAll"] == "1"; }
        }

        /// <summary>
        /// Initial cursor type, applicable in Cyvofen product only
        /// </summary>
        public static string InitialCursorType
        {
            get { return _CursorType; }
        }

        public static bool ChannelPerformanceStatisticsEnabled
        {
            get { return _ChannelPerformanceStatisticsEnabled; }
        }


        /// <summary>How many unique chart queries we save in the sequence.</summary>
        public static int ChartQueryArea
        {
            get { return int.Parse(appSettings["ChartQueryArea"]); }
        }
        /// <summary>
        /// Initial FormBorderStyle setting, converted from the Windows registry
        /// 0 Navsuite is run in full screen.
        /// 1 Navsuite acts as a normal windows form but it can NOT be resized.
        /// 2 Navsuite acts as a normal windows form and can be resized.
        /// </summary>
        public static FormBorderStyle FormBorderStyle
        {
            get { return _FormBorderStyle; }
        }

        /// <summary>
        /// Show debug/performance information
        /// </summary>
        public static bool ShowDiagnostics
        {
            get
            {
                return (appSettings["ShowDiagnostics"] == "1");
            }
        }

        /// <summary>
        /// Gets the checkbox setting for cursor hiding
        /// </summary>
        public static bool EnableCursorHiding
        {
            get
            {
                return (appSettings["EnableCursorHiding"] == "1");
            }
        }

        /// <summary>
        /// Gets the device spy path to execute
        /// </summary>
        public static string DeviceSpyPath
        {
            get
            {
                return appSettings["DeviceSpyPath"];
            }
        }

        /// <summary>
        /// Gets the axis camera URL for the video
        /// </summary>
        public static string AxisCameraURL
        {
            get
            {
                return appSettings["AxisCameraURL"];
            }
        }
        /// <summary>
        /// Gets the safety timeout for the axis camera, so it neither spins forever nor does shutter at times when we need quiet.
        /// </summary>
        public static int AxisCameraSafetyTimeout
        {
            get
            {
                return int.Parse(appSettings["AxisCameraSafetyTimeout"]);
            }
        }

        public static bool SetSystemTimeFromGPS
        {
            get
            {
                // Any value other than the integer 1 gives false; non-numeric text throws
                // FormatException.
                return 1==int.Parse(appSettings["SetSystemTimeFromGPS"]);
            }
        }

        /// <summary>
        /// Gets the preinstalled list of 3rd party applications
        /// </summary>
        public static string PreLoadApplicationList
        {
            get
            {
                return appSettings["PreLoadApplications"];
            }
        }

        public static string ApplicationLimits
        {
            get
            {
                return appSettings["ApplicationLimits"];
            }
        }

        /// <summary>
        /// Returns the (relative to BaseDirectory) path of the icons we should use for page buttons
        /// </summary>
        public static string PageIconPath
        {
            get { return appSettings["PageIconPath"]; }
        }

        /// <summary>
        /// Returns the (relative to Application Base Directory) path to the Chart Manager
        /// </summary>
        public static string ChartManagerPath
        {
            get { return appSettings["ChartManagerPath"]; }
        }

        /// <summary>
        /// Returns if the NCS should output unavailable channels
        /// </summary>
        public static bool NCSOutputUnavailableChannels
        {
            get { return appSettings["NCSOutputUnavailableChannels"] != "0"; }
        }

        public static int LargestChartScale
        {
            // The result is never below 100. For example, a configured 50 yields 100.
            get { return Math.Max(100, int.Parse(appSettings["LargestChartScale"])); }
        }

        public static int AsyncModelUpdate
        {
            get { return int.Parse(appSettings["AsyncModelUpdate"]); }
        }

        public static int SecondsBetweenUDPRequestGet
        {
            get { return _secondsBetweenUDPRequestGet; }
        }

        /// <summary>
        /// Get the size of the screen in inches - used for dpm calcs
        /// </summary>
        public static int ScreenSizeInches
        {
            get { return int.Parse(appSettings["ScreenSizeInches"]); }
        }
        public static string DPM800x600
        {
            get { return appSettings["DPM800x600"]; }
        }

        public static string DPM1024x768
        {
            get { return appSettings["DPM1024x768"]; }
        }
        public static string DPM1280x1024
        {
            get { return appSettings["DPM1280x1024"]; }
        }

        /// <summary>
        /// Returns the amount of disk space that will trigger our low disk space warnings
        /// </summary>
        public static long LowDiskSpace
        {
            get { return long.Parse(appSettings["LowDiskSpace"]); }
        }

        public static string NavsuiteModifiableDataDirectory
        {
            get { return _NavsuiteModifiableDataDirectory; }
        }

        public static string NavsuiteStaticDataDirectory
        {
            get { return _NavsuiteStaticDataDirectory; }
        }

        public static bool AutomaticallyAttemptRecoveryFromNoSounderData
        {
            get { return bool.Parse(appSettings["AutomaticallyAttemptRecoveryFromNoSounderData"]); }
        }

        public static string VideoCaptureDirectory
        {
            get { return Path.Combine(_NavsuiteModifiableDataDirectory, @"VideoCapture"); }
        }

        public static string LogFileLocation
        {
            get { return Path.Combine(_NavsuiteModifiableDataDirectory, "LogFiles"); }
        }

        public static bool Chart3DSubmodes
        {
            get
            {
                return appSettings["Chart3DSubmodes"] != "0";
            }
        }

        public static string RadarLogFileLocation
        {
            get
            {
                return Path.Combine(LogFileLocation, "Radar");
            }
        }

        /// <summary>
        /// Parameter used to decide when we are on or off a route 
        /// </summary>
        public static int RouteSelectSensitivity
        {
            get { return _RouteSelectSensitivity; }
        }

        public static string NSDataShare
        {
            get { return _NSDataShare; }
        }

        public static string NMEAOutAddress
        {
            get { return _NMEAOutAddress; }
        }

        public static string NMEAOutputPorts
        {
            get { return _NMEAOutputPorts; }
        }

        public static string NMEABaudRatePorts
        {
            get { return _NMEABaudRatePorts; }
        }

        public static string NMEACfgPort
        {
            get { return _NMEACfgPort; }
        }

        public static string NCSCfgPort
        {
            get { return _NCSCfgPort; }
        }

        /// <summary>
        /// Indicates if a NSData share exists (remote or local)
        /// </summary>
        public static bool NSDataShareExists
        {
            get
            {
                if (_NSDataShare == null) return false;
                // This resolves the share again on every access, so it reflects the current
                // mapping rather than the startup value.
                string shareDirectory = NetworkShareMapper.GetLocalDirectory(_NSDataShare);
                return (shareDirectory != null);
            }
        }

        /// <summary>
        /// Returns the default zoom calibration value for radar images.
        /// </summary>
        public static double RadarZoomCalib
        {
            get { return Convert.ToDouble(appSettings["RadarZoomCalib"]); }
        }

        /// <summary>
        /// Returns the zoom calibration to align overlay images as far as the 
        /// coastlines go, compared to the normal radar image.
        /// </summary>
        public static double RadarOverlayZoomCalib
        {
            get { return Convert.ToDouble(appSettings["RadarOverlayZoomCalib"]); }
        }

        public static int RadarAzimuthCalib
        {
            get 
            {
                return Convert.ToInt32(appSettings["RadarAzimuthCalib"]); 
            }
        }
        
        /// <summary>
        /// Returns true if the Guard Zone should be aligned to Heading, false for COG (actually COW)
        /// </summary>
        public static bool GuardZoneAlignment
        {
            // The comparison ignores case; any other value, or a missing one, selects COG.
            get { return (String.Compare(appSettings["GuardZoneAlignment"],"Heading",true) == 0); }
        }

        /// <summary>
        /// Returns if we should draw a leadline on current wpt
        /// </summary>
        public static bool WptArrivalLine
        {
            // A missing setting throws NullReferenceException on Trim.
            get { return appSettings["WptArrivalLine"].Trim() != "0"; }
        }

        public static bool DrawImportLabelsOnly
        {
            get { return _DrawImportLabelsOnly; }
        }

        public static bool RouteEditRubberband
        {
            get { return _RouteEditRubberband; }
        }

        public static int ChartUpdateDelay
        {
            get { return _ChartUpdateDelay; }
        }

        /// <summary>
        /// Maximum number of track visible points - these are treated as single entities so
        /// can be used to visually ease due north
        /// </summary>
        public static int MaxVisibleTrackPoints
        {
            get { return int.Parse(appSettings["MaxVisibleTrackPoints"]); }
        }

        /// <summary>
        /// Indicates how far the user has to pan or zoom relative to the screen size for a
        /// chart redraw action to take place.  A value of 100 means do redraws all the time,
        /// and a value of 4 means keep panning till the image borders looks like it is 1/4 of the
        /// way from the centre of the screen!
        /// </summary>
        public static int ChartRedrawParameter
        {
            get { return Convert.ToInt32(appSettings["ChartRedrawParameter"]); }
        }

        public static int WeatherRedrawParameter
        {
            get { return Convert.ToInt32(appSettings["WeatherRedrawParameter"]); }
        }

        public static bool ShowNavigationText
        {
            get
            {
                return appSettings["ShowNavigationText"].Trim() != "0";
            }
        }

        public static int PositionTimeOut
        {
            get { return Convert.ToInt32(appSettings["PositionTimeOut"]); }
        }

        public static int PositionLeap
        {
            get { return Convert.ToInt32(appSettings["PositionLeap"]); }
        }

        public static PosAccept PositionAcceptanceLevel
        {
            get
            {
                var productConfig = CurrentProductConfiguration;
                var paString = productConfig.Settings["PositionAcceptanceLevel"].Value;
                // The integer is cast into PosAccept without a range check, so an undefined number
                // passes through as-is.
                return (PosAccept) int.Parse(paString);
            }
        }

        public static FixQualitySource FixQualitySource
        {
            get
            {
                var productConfig = CurrentProductConfiguration;
                // Cast may throw null pointer or argument exception if a product config value is poorly configured
                var fqString = productConfig.Settings["FixQualitySource"].Value;
                // A missing Settings entry makes .Value throw; an unknown name makes Enum.Parse
                // throw ArgumentException.
                return (FixQualitySource) Enum.Parse(typeof (FixQualitySource), fqString);
            }
        }

        public static int AcceptPositionLeap
        {
            get { return Convert.ToInt32(appSettings["AcceptPositionLeap"]); }
        }

        public static bool UseSpokePacketBuffer
        {
            get { return appSettings["UseSpokePacketBuffer"].Trim() != "0"; }
        }

        public static int MaxVideoBitRate
        {
            get { return Convert.ToInt32(appSettings["MaxVideoBitRate"]); }
        }

        public static int MouseButtonBaseline
        {
            get { return Convert.ToInt32(appSettings["MouseButtonBaseline"]); }
        }

        public static bool IsMouseConnected
        {
            get { return _IsMouseConnected; }
        }

        /// <summary>
        /// How the radar should be redrawn.
        /// 0 - never
        /// 1 - timer expiry policy, will draw on pan/zoom and wait for autorange
        /// 2 - this will mean drawing at each packet received which will likely be too slow
        /// 3 - this is the most sensible option - draws part of an image very quickly on the change of a 45 degreee bearing range
        /// </summary>
        public static int RadarRedrawPolicy
        {
            get
            {
                // Matching ignores case and surrounding spaces; unknown text maps to 0 (never). A
                // missing setting throws NullReferenceException.
                string redrawPolicy = appSettings["RadarRedrawPolicy"].Trim().ToLower();

                switch (redrawPolicy)
                {
                    case "timer":
                        return 1;
                    case "packet":
                        return 2;
                    case "sector":
                        return 3;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Takes an eg "production=75,150,350; PPM=75,50,100;" and works out the redraw parameters for the current display
        /// </summary>
        public static int RadarRedrawParameter(int numberOfPPIs)
        {
            // The parsed values are cached on first call, so the config string and screen width
            // are read once; a later resolution change has no effect. With no lock, two first
            // calls may both parse, and each writes the same values.
            if (_RadarRedrawParams == null)
            {
                string redraws = appSettings["RadarRedrawParameter"];

                // Only the primary screen width is matched, as plain text anywhere in the setting.
                // For "production=75,150,350; PPM=75,50,100;" a width of 1024 is not found, so the
                // defaults are used.
                string currentScreenWidth = Screen.PrimaryScreen.Bounds.Width.ToString();

                // IndexOf is a plain substring search, so a width can also match inside a key name
                // or another number. A width of 800 would match within "1800" if that appeared
                // first.
                int widthIndex = redraws.IndexOf(currentScreenWidth);
                if (widthIndex == -1)
                {
                    // The fallback has four entries, so four or more PPIs read its last one.
                    _RadarRedrawParams = new int[] { 75, 150, 375, 700 }; // this will default to the previous behaviour
                }
                else
                {
                    // The values begin after the first ':' found at or after the width. If no ':'
                    // follows, IndexOf gives -1, this becomes 0, and the slice starts at the start
                    // of the string.
                    int colonIndex = redraws.IndexOf(':', widthIndex) + 1;

                    int semiColonIndex = redraws.IndexOf(';', colonIndex);
                    // The last entry may omit its closing ';'; the slice then runs to the end of
                    // the string.
                    if (semiColonIndex == -1) semiColonIndex = redraws.Length;

                    // Each comma-separated piece must parse as an int, so a trailing comma or
                    // empty piece throws. "1024:75,50,100" yields {75, 50, 100}.
                    string[] splitOnComma = redraws.Substring(colonIndex, semiColonIndex - colonIndex).Split(',');

                    // This is always true here, since the outer check already found the array
                    // null; it only allocates the array to the parsed length.
                    if (_RadarRedrawParams == null || _RadarRedrawParams.Length != splitOnComma.Length)
                    {
                        _RadarRedrawParams = new int[splitOnComma.Length];
                    }

                    for (int i = 0; i < splitOnComma.Length; i++)
                    {
                        _RadarRedrawParams[i] = int.Parse(splitOnComma[i]);
                    }
                }
            }

            // One PPI reads index 0 and counts past the end of the list read its last entry (index 3
            // of the fallback). A count of 0 or below gives a negative index.
            int indexer = Math.Min(numberOfPPIs - 1, _RadarRedrawParams.Length - 1);
            return _RadarRedrawParams[indexer];
        }

        /// <summary>
        /// By which factor the overlay image is factored and then scaled during zoom operations
        /// </summary>
        public static double OverlayRedrawFactor
        {
            get { return _OverlayRedrawFactor; }
        }

        public static bool Feature(string feature)
        {
            string features = appSettings["Features"];

            // A feature must appear in square brackets. For example, "[Radar][AIS]" enables
            // Feature("AIS") but "AIS" alone does not; a missing setting means no feature is on.
            return (features != null && features.IndexOf("[" + feature + "]") != -1);
        }
        public static int TimeIntervalOfNmea2000OutputInMS
        {
            get { return _TimeIntervalOfNmea2000OutputInMS; }
        }
        public static bool EnableNmea2000Output
        {
            get { return _EnableNmea2000Output; }
        }

        /// <summary>
        /// Path to the SimNet Poc data file
        /// </summary>
        public static string SimNetDataPath { get { return appSettings["SimNetDataPath"]; } }

        /// <summary>
        /// Path to the WeatherConfig files folder
        /// </summary>
        public static string WeatherConfigPath 
        {
            get { return Path.Combine(_NavsuiteStaticDataDirectory, @"WeatherConfig"); }
        }

        /// <summary>
        /// Path where weather data will be sent to/processed from
        /// </summary>
        public static string WeatherDataPath
        {
            get { return Path.Combine(_NavsuiteModifiableDataDirectory, @"WeatherData"); } 
        }

        public static string ChartIconLocation 
        {
            get { return Path.Combine(_NavsuiteStaticDataDirectory, "ChartIcons"); }
        }

        public static string VesselSymbolLocation 
        {
            get { return Path.Combine(_NavsuiteStaticDataDirectory, "VesselSymbols"); }
        }

        public static string RadarUpgradeFile { get { return appSettings["RadarUpgradeFile"]; } }
        public static string SounderUpgradeFile { get { return appSettings["SounderUpgradeFile"]; } }

        public static uint Vessel3DSizeInDots
        {
            get { return uint.Parse(appSettings["Vessel3DSizeInDots"]); }
        }

        public static double Vessel3DScaleFactor
        {
            get { return Double.Parse(appSettings["Vessel3DScaleFactor"]); }
        }

        public static double PanKeyDelay
        {
            get { return Double.Parse(appSettings["PanKeyDelay"]); }
        }

        public static double ZoomKeyDelay
        {
            get { return Double.Parse(appSettings["ZoomKeyDelay"]); }
        }

        public static double PanFactor
        {
            get { return Double.Parse(appSettings["PanFactor"]); }
        }

        public static int PanRepeatInterval
        {
            get { return Int32.Parse(appSettings["PanRepeatInterval"]); }
        }

        public static int PanZoneSize
        {
            get { return Int32.Parse(appSettings["PanZoneSize"]); }
        }

        public static int BumpZoneSize
        {
            get { return Int32.Parse(appSettings["BumpZoneSize"]); }
        }

        public static double ZoomFactor
        {
            get { return Double.Parse(appSettings["ZoomFactor"]); }
        }

        /// <summary>
        /// Parameter for the height drawn on (eg) chart and radar images
        /// </summary>
        public static bool ChartExtraInfo(string item)
        {
            // This is a substring test, so a short item can match inside a longer one. A missing
            // setting throws NullReferenceException.
            return appSettings["ChartExtraInfo"].IndexOf(item) != -1;
        }

        public static int TidesGenTimeOut
        {
            get { return Int32.Parse(appSettings["TidesGenTimeOut"]); }
        }

        public static int MinZoomFrame
        {
            get { return Int32.Parse(appSettings["MinZoomFrame"]); }
        }

        /// <summary>
        /// Time in seconds after which we leave the Browse Panel
        /// </summary>
        public static int BrowseTimerInterval
        {
            get { return Int32.Parse(appSettings["BrowseTimerInterval"]); }
        }

        /// <summary>
        /// Time in seconds after which we count a wpt arrival
        /// </summary>
        public static int ArrivalTimerReset
        {
            get { return Int32.Parse(appSettings["ArrivalTimerReset"]); }
        }

        public static bool LibraryChecksum
        {
            get { return 1 == Int32.Parse(appSettings["LibraryChecksum"]); }
        }

        /// <summary>
        /// Process only every x mouse movement during 3D mode
        /// </summary>
        public static int MouseMoveSkip3D
        {
            get { return Int32.Parse(appSettings["MouseMoveSkip3D"]); }
        }

        /// <summary>
        /// new 3d redraw will be issued when chart will be changed (grids - ON/OFF) but not
        /// earlier than ? minutes after previous 3D background redraw.
        /// </summary>
        public static int Redraw3D
        {
            get { return Int32.Parse(appSettings["Redraw3D"]); }
        }

        public static string ChannelDumpFilter
        {
            get
            {
                // With no NavSuite key at all, "." is returned for every product. The Cyvofen
                // exclusion applies only when the key exists but the value is absent.
                string channelDumpFilter = ".";
                using (RegistryKey hklmKey = Registry.LocalMachine)
                {
                    using (RegistryKey navsuiteKey = hklmKey.OpenSubKey(@"SOFTWARE\torrimex\NavSuite"))
                    {
                        if (navsuiteKey != null)
                        {
                            // The sentinel string stands for "value not present", so an existing
                            // empty value is kept as given.
                            channelDumpFilter = navsuiteKey.GetValue("ChannelDumpFilter", "@#ValueNotFound$") as string;

                            if (channelDumpFilter == "@#ValueNotFound$")
                            {
                                if (Product == ProductCode.Cyvofen)
                                {
                                    // The Cyvofen default regex matches only names not containing
                                    // NMEA2000, leaving those channels out of the dump.
                                    channelDumpFilter = @"^((?!NMEA2000).)*$";
                                }
                                else
                                {
                                    channelDumpFilter = @".";
                                }
                            }
                        }
                    }
                }

                return channelDumpFilter;
            }
        }

        public static int AutoRetryStartup
        {
            get { return int.Parse(appSettings["AutoRetryStartupSeconds"]); }
        }

        /// <summary>
        /// Resolves the writable data folder: first through a network share, then through relative
        /// paths under the application base directory. It is called from the static constructor
        /// after _NSDataShare is read and before it is stored, and it writes _NSDataShare itself.
        /// </summary>
        private static string GetNavsuiteModifiableDataDirectory()
        {
            if (_NSDataShare == null)
            {
                // With no share configured, the name "NSData" is used. This also changes what
                // NSDataShare and NSDataShareExists report later.
                _NSDataShare = "NSData";
            }

            string dir = NetworkShareMapper.GetLocalDirectory(_NSDataShare);

            if (dir == null)
            {
                string nsDataPaths = appSettings["NSData_RelativePaths"];

                if (nsDataPaths == null)
                {
                    // The relative paths are separated by '|' and tried in order. The default
                    // checks a folder next to the executable, then one three levels up.
                    nsDataPaths = @"NSData|..\..\..\NSData";
                }

                string[] nsDataPathArray = nsDataPaths.Split('|');

                for (int i = 0; i < nsDataPathArray.Length; i++)
                {
                    // Candidates are resolved against the application base directory, not the
                    // current working directory, so the result does not depend on where the
                    // process was started.
                    dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nsDataPathArray[i]);
                    if (Directory.Exists(dir))
                    {
                        break;
                    }
                }

                // If no candidate exists, dir holds the last candidate tried. This check throws
                // for it, which in turn makes the whole settings type unusable.
                if (!Directory.Exists(dir))
                {
                    throw new ApplicationException("No navsuite data directory exists");
                }
            }

            return dir;
        }

        /// <summary>
        /// Finds the read-only data folder from the same relative-path list. Unlike the modifiable
        /// lookup there is no share step and no default list, so a missing NSData_RelativePaths
        /// setting makes Split throw a NullReferenceException.
        /// </summary>
        private static string GetNavsuiteStaticDataDirectory()
        {
            string nsDataPaths = appSettings["NSData_RelativePaths"];

            string[] nsDataPathArray = nsDataPaths.Split('|');
            string dir = null;

            for (int i = 0; i < nsDataPathArray.Length; i++)
            {
                dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nsDataPathArray[i]);
                if (Directory.Exists(dir))
                {
                    break;
                }
            }

            // The null test only matters when Split yields no entries, which it never does, so in
            // practice only the existence check decides.
            if ((dir == null) || !Directory.Exists(dir))
            {
                throw new ApplicationException("No navsuite default data directory exists");
            }

            return dir;
        }

        /// <summary>
        /// Reports whether any working pointing device other than the listed trackpad is present.
        /// The query runs once, from the static constructor, so a device attached later is not
        /// seen.
        /// </summary>
        private static bool IsMouseConnectedNow()
        {
            const uint CONFIG_MAN_ERRCODE_OK = 0;
            const int COM_ERRCODE_CALL_CANCELED = unchecked((int)0x80010002);

            const string TrackpadId = "VID_1CDA&PID_03E8";

            const string POINTING_DEVICE_QUERY = "SELECT * FROM  Win32_PointingDevice";
            const string CIMV2_NAMESPACE = @"root\CIMV2";

            const string P_CFG_MAN_ERR_CODE = "ConfigManagerErrorCode";
            const string P_PNP_DEVICE_ID = "PNPDeviceID";

            bool result = false;

            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(CIMV2_NAMESPACE, POINTING_DEVICE_QUERY))
                {
                    foreach (ManagementObject MO in searcher.Get())
                    {
                        // Missing properties start at values that fail the checks below, so a
                        // device with no error code or no PnP ID is never counted.
                        uint configManagerErrorCode = uint.MaxValue;
                        string pnpDeviceId = "";

                        object value = MO.GetPropertyValue(P_CFG_MAN_ERR_CODE);
                        // A null property leaves the default in place; a value of another type
                        // would make this unboxing cast throw.
                        if (value != null) configManagerErrorCode = (uint)value;
                        value = MO.GetPropertyValue(P_PNP_DEVICE_ID);
                        if (value != null) pnpDeviceId = (string)value;

                        // An error code of 0 means the device manager reports the device as
                        // working; any other code means disabled or faulty hardware, and that
                        // device is skipped.
                        if ((configManagerErrorCode == CONFIG_MAN_ERRCODE_OK) && (!string.IsNullOrEmpty(pnpDeviceId)))
                        {
                            // Ignore our configured touch screen - a serial mouse counts
                            if (!pnpDeviceId.Contains(TrackpadId))
                            {
                                result = true;
                                // The first qualifying device is enough to answer, so the search
                                // stops here.
                                break;
                            }
                        }
                    }
                }
            }
            catch (COMException e)
            {
                // Only a cancelled WMI call is absorbed, and the result is then false. Any other
                // COM error escapes and fails the type initializer.
                if (e.ErrorCode != COM_ERRCODE_CALL_CANCELED) throw;
            }

            return result;
        }
    }
}
