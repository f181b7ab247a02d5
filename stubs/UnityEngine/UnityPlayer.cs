// Stand-in for the game's Android activity, reached through the Java bridge as
// com.unity3d.player.UnityPlayer.currentActivity. Its methods keep the Java names that AndroidDevice calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// In this stub, this is one plain object made at start-up, unlike Unity, where the player
        /// sets currentActivity to the running Android activity.
        /// </summary>
        public static GameActivity currentActivity = new GameActivity();
    }

    public class GameActivity
    {
        /// <summary>
        /// The device's file system root, below which system files are read.
        /// </summary>
        public string root = "/";

        // What a phone has and this machine lacks: set by a host or a test.
        public int sdkVersion;
        public string imei = string.Empty;
        public string mac = string.Empty;
        public string serial = string.Empty;
        public string manufacturer = string.Empty;
        public string model = string.Empty;
        public string umengDeviceToken = string.Empty;
        public Dictionary<string, string> metaData = new Dictionary<string, string>();

        // What the game handed over, kept so that a host sees it arrived.
        public string clipboard = string.Empty;
        public bool pushServiceEnabled;
        public Dictionary<string, string> notifications = new Dictionary<string, string>();
        public List<string> received = new List<string>();
        private int lastNotificationId;

        public int getAndroidSDKVersion() => sdkVersion;
        public string getDeviceIMEI() => imei;
        public string getDeviceMac() => mac;
        public string getDeviceSerial() => serial;
        public string getDeviceManufacturer() => manufacturer;
        public string getDeviceModel() => model;
        public string getUmengDeviceToken() => umengDeviceToken;
        public string getMetaData(string name) => metaData.TryGetValue(name, out string value) ? value : null;

        public string getCPUName() => SystemInfo.CpuName(Below("/proc/cpuinfo"));

        /// <summary>
        /// In kB, as /proc/meminfo gives it.
        /// </summary>
        public long getDeviceMemoryTotal() => MemInfo("MemTotal");
        public long getDeviceMemoryAvaliable() => MemInfo("MemAvailable");

        public string getSystemInfo(string path)
        {
            string file = Below(path);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
        }

        public string GetSystemLanguage() => CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        public string GetSystemCountry() => RegionInfo.CurrentRegion.TwoLetterISORegionName;

        /// <summary>
        /// In MB.
        /// </summary>
        public int GetProcessMemory() => (int)(System.Environment.WorkingSet / (1024 * 1024));

        public bool getPushServiceEnabled() => pushServiceEnabled;
        public void setPushServiceEnabled(bool enabled) => pushServiceEnabled = enabled;
        public string getClipboard() => clipboard;
        public void setClipboard(string text) => clipboard = text;

        public string AddLocalNotification(string title, string content, string ticker, string time)
        {
            string id = (++lastNotificationId).ToString();
            notifications[id] = time + " " + title + ": " + content;
            return id;
        }

        public void CancelLocalNotification(string id) => notifications.Remove(id);
        public void ClearLocalNotification() => notifications.Clear();

        public void ReceiveUnityMessage(string name, string data) => received.Add("message " + name + " " + data);
        public void ReceiveUnityData(string name, string args, byte[] data) => received.Add("data " + name + " " + args + " " + data.Length + " bytes");
        public void PlayMovie(string name, string args) => received.Add("movie " + name + " " + args);
        public void RestartApp() => received.Add("restart");
        public void InstallApk(string apk) => received.Add("install " + apk);

        private string Below(string path)
        {
            return Path.Combine(root, path.TrimStart('/'));
        }

        private long MemInfo(string key)
        {
            foreach (string line in getSystemInfo("/proc/meminfo").Split('\n'))
            {
                if (line.StartsWith(key + ":"))
                {
                    return long.Parse(line.Substring(key.Length + 1).Replace("kB", string.Empty).Trim());
                }
            }
            return 0;
        }
    }
}
