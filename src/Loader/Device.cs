using System;

namespace Loader
{
    /// <summary>
    /// What the game asks of the device it runs on. LoadDevice picks the platform's device and puts it
    /// into DeviceManager.Device.
    /// </summary>
    public abstract class Device
    {
        #region properties
        public abstract float SDKVersion { get; }
        public abstract string DeviceIMEI { get; }
        public abstract string DeviceMac { get; }

        /// <summary>
        /// The device serial, unless the platform keeps an id of its own.
        /// </summary>
        public virtual string DeviceID
        {
            get
            {
                return DeviceSerial;
            }
        }
        public abstract string DeviceSerial { get; }
        public abstract string DeviceManufacturer { get; }
        public abstract string DeviceModel { get; }
        public abstract int DeviceCPUFreq { get; }
        public abstract string DeviceCPUName { get; }
        public abstract long DeviceMemoryTotal { get; }
        public abstract long DeviceMemoryAvaliable { get; }
        public abstract string UmengDeviceToken { get; }
        public abstract bool PushServiceEnabled { get; set; }
        public abstract string ClipboardData { get; set; }
        #endregion

        #region method
        public abstract string AddLocalNotification(string title, string content, string ticker, DateTime time);
        public abstract void CancelLocalNotification(string id);
        public abstract void ClearLocalNotification();
        public abstract void SendChannelMessage(string name, string data);
        public abstract void SendChannelData(string name, string args, byte[] data);
        public abstract void PlayMovie(string name, string args);
        public abstract void RestartApp();
        public abstract void InstallApk(string apk);
        public abstract string GetSystemLanguage();
        public abstract string GetSystemCountry();
        public abstract int GetProcessMemory();

        /// <summary>
        /// The host as given, where the platform has no IPv6 lookup of its own.
        /// </summary>
        public virtual string GetIPV6(string host)
        {
            return host;
        }
        #endregion

        #region MetaData
        public abstract string UmengAppKey { get; }
        public abstract string UmengChannel { get; }

        public virtual string GetMetaData(string name)
        {
            return string.Empty;
        }
        #endregion
    }
}
