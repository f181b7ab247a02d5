// Stand-in for the Unity engine's static services, answered from this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        LinuxEditor,
        WebGLPlayer
    }

    public static class Application
    {
        /// <summary>
        /// This machine's platform, unless a host names another so that a run can play a phone.
        /// </summary>
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer :
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }

    public static class Time
    {
        /// <summary>
        /// Advanced by the host, one a frame.
        /// </summary>
        public static int frameCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;

        public static string deviceUniqueIdentifier => FileOrMachineName("/etc/machine-id");

        public static string deviceModel => FileOrMachineName("/sys/class/dmi/id/product_name");

        public static string processorType => CpuName("/proc/cpuinfo");

        /// <summary>
        /// In megabytes.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        private static string FileOrMachineName(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file).Trim() : Environment.MachineName;
        }

        /// <summary>
        /// The processor's name in a cpuinfo file, or the process's architecture where the file names none.
        /// </summary>
        internal static string CpuName(string cpuinfo)
        {
            if (File.Exists(cpuinfo))
            {
                foreach (string line in File.ReadLines(cpuinfo))
                {
                    if (line.StartsWith("model name") || line.StartsWith("Hardware"))
                    {
                        return line.Substring(line.IndexOf(':') + 1).Trim();
                    }
                }
            }
            return RuntimeInformation.ProcessArchitecture.ToString();
        }
    }

    /// <summary>
    /// Kept in a JSON file, so a second run sees the first run's values.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> values;

        /// <summary>
        /// The file the preferences are kept in; a test points it at a temporary one.
        /// </summary>
        public static string filePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        private static Dictionary<string, string> Values =>
            values ??= File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllText(path, JsonSerializer.Serialize(Values));
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The desktop clipboard, kept by this process.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }

    public class TextAsset
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.txt beside the app, as shipped from the game's Resources folder; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new T { text = File.ReadAllText(file) } : null;
        }
    }
}
