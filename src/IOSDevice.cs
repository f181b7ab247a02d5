/*
 * Implements the Device contract on iOS by combining native functions linked into the app with
 * Unity's SystemInfo and .NET networking. Messaging, the clipboard, movie playback, language,
 * country, process memory and IPv6 lookup are passed to the native side. Model, CPU name and
 * memory size come from SystemInfo. Features that have no iOS path here return an empty string, 0
 * or false, or do nothing. The device ID is saved to PlayerPrefs on its first read, so later
 * reads, including DeviceSerial, get the stored string.
 */
using Loader;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using UnityEngine;

public class IOSDevice : Device
{
    #region native function

    /// <summary>
    /// "__Internal" tells the Unity iOS build to resolve these functions from code linked
    /// statically into the app binary rather than from a separate library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void iosReceiveUnityMessage(string name, string args);

    [DllImport("__Internal")]
    private static extern void iosReceiveUnityData(string name, string args, byte[] data, int length);

    [DllImport("__Internal")]
    private static extern string iosGetClipboardData();

    [DllImport("__Internal")]
    private static extern void iosSetClipboardData(string data);

    [DllImport("__Internal")]
    private static extern void iosPlayMovie(string name, string args);
    [DllImport("__Internal")]
    private static extern string iosGetSystemLanguage();

    [DllImport("__Internal")]
    private static extern string iosGetSystemCountry();

    [DllImport("__Internal")]
    private static extern int iosGetProcessMemory();

    [DllImport("__Internal")]
    private static extern string iosGetIPV6(string host);
    #endregion

    #region properties

    public override float SDKVersion
    {
        get
        {
            // The system names itself like "iOS 17.2.1": the version is its first number, up to
            // one decimal part.
            Match version = Regex.Match(SystemInfo.operatingSystem, @"\d+(\.\d+)?");
            // InvariantCulture makes "17.2" parse with a dot whatever the device locale is; if the
            // text holds no digits, the property returns 0.
            return version.Success ? float.Parse(version.Value, CultureInfo.InvariantCulture) : 0;
        }
    }


    /// <summary>
    ///  获取或设置剪切板内容.
    /// </summary>
    public override string ClipboardData
    {
        get
        {
            return iosGetClipboardData();
        }
        set
        {
            iosSetClipboardData(value);
        }
    }

    /// <summary>
    /// 手机IMEI
    /// </summary>
    public override string DeviceIMEI
    {
        get
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Mac Address
    /// </summary>
    public override string DeviceMac
    {
        get
        {
            // Only the first adapter in the returned list is used; an empty or null list gives an
            // empty string.
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            if (adapters == null || adapters.Length == 0)
                return string.Empty;
            string mac = adapters[0].GetPhysicalAddress().ToString();
            string address = string.Empty;
            // A colon goes before every even index except 0, so "A1B2C3D4E5F6" becomes
            // "a1:b2:c3:d4:e5:f6" after lowercasing; an empty physical address gives an empty
            // string.
            for (int i = 0; i < mac.Length; i++)
            {
                if ((i % 2 == 0) && (i != 0))
                {
                    address += ":";
                }
                address += mac[i];
            }
            return address.ToLower();
        }
    }
    /// <summary>
    /// Device ID
    /// </summary>
    public override string DeviceID
    {
        get
        {
            // Once a value is stored, it is returned without asking SystemInfo again, so the ID
            // stays the same across reads and launches that keep the same PlayerPrefs.
            if (PlayerPrefs.HasKey("device_identifier"))
            {
                return PlayerPrefs.GetString("device_identifier");
            }
            string deviceID = SystemInfo.deviceUniqueIdentifier.ToLower();
            PlayerPrefs.SetString("device_identifier", deviceID);
            // Save writes the new key to storage at once instead of waiting for Unity's own save.
            PlayerPrefs.Save();
            return deviceID;
        }
    }
    /// <summary>
    ///  device serial.
    /// </summary>
    public override string DeviceSerial
    {
        get
        {
            // The serial is the same string as DeviceID, so it gets the same persistence.
            return DeviceID;
        }
    }
    /// <summary>
    ///  device manufacturer.
    /// </summary>
    public override string DeviceManufacturer
    {
        get
        {
            return "iphone";
        }
    }
    /// <summary>
    /// 设备型号
    /// </summary>
    public override string DeviceModel
    {
        get
        {
            return SystemInfo.deviceModel;
        }
    }
    /// <summary>
    ///  get CPU frequency.
    /// </summary>
    public override int DeviceCPUFreq
    {
        get
        {
            return 0;
        }
    }
    /// <summary>
    ///  cpu name.
    /// </summary>
    public override string DeviceCPUName
    {
        get
        {
            return SystemInfo.processorType;
        }
    }
    /// <summary>
    ///  memory total.
    /// </summary>
    public override long DeviceMemoryTotal
    {
        get
        {
            // Unity reports this value in megabytes.
            return SystemInfo.systemMemorySize;
        }
    }
    /// <summary>
    /// 设备可用内存数
    /// </summary>
    public override long DeviceMemoryAvaliable
    {
        get
        {
            return 0;
        }
    }
    /// <summary>
    /// 友盟推送设备ID
    /// </summary>
    public override string UmengDeviceToken
    {
        get
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 移动推送服务是否可用.
    /// </summary>
    public override bool PushServiceEnabled
    {
        get
        {
            return false;
        }
        set
        {
        }
    }
    #endregion

    #region method
    public override string AddLocalNotification(string title, string content, string ticker, System.DateTime time)
    {
        return string.Empty;
    }

    /// <summary>
    /// 删除一个本地通知
    /// </summary>
    public override void CancelLocalNotification(string id)
    {
    }

    /// <summary>
    /// 清除所有通知
    /// </summary>
    public override void ClearLocalNotification()
    {
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    public override void SendChannelMessage(string name, string data)
    {
        iosReceiveUnityMessage(name, data);
    }
    public override void SendChannelData(string name, string args, byte[] data)
    {
        // data.Length is read before the native call, so passing null data throws here.
        iosReceiveUnityData(name, args, data, data.Length);
    }
    /// <summary>
    /// 播放视频
    /// </summary>
    public override void PlayMovie(string name, string args)
    {
        iosPlayMovie(name, args);
    }
    /// <summary>
    /// 重启应用
    /// </summary>
    public override void RestartApp()
    {
    }

    /// <summary>
    /// 安装apk
    /// </summary>
    public override void InstallApk(string apk)
    {

    }

    public override string GetSystemLanguage()
    {
        return iosGetSystemLanguage();
    }



    public override string GetSystemCountry()
    {
        return iosGetSystemCountry();
    }

    public override int GetProcessMemory()
    {
        return iosGetProcessMemory();
    }

    /// <summary>
    /// Only this class shows an override of GetIPV6; the native function resolves the host.
    /// </summary>
    public override string GetIPV6(string host)
    {
        return iosGetIPV6(host);
    }
    #endregion

    #region MetaData

    public override string UmengAppKey
    {
        get
        {
            return string.Empty;
        }
    }

    public override string UmengChannel
    {
        get
        {
            return string.Empty;
        }
    }
    #endregion

}
