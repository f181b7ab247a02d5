/*
 * Implements the Device contract on Android by forwarding nearly every query and action to the
 * current Unity activity through JNI. The activity object is looked up once and kept in a static
 * field that all instances share. Each member then calls a named Java method on it and converts
 * the result. Total memory, language and country are cached per instance after the first non-empty
 * answer, while the other values are fetched again on every read. Metadata lookups all go through
 * the static MetaData helper, and the CPU frequency is read from a sysfs file through
 * GetDeviceSystemInfo.
 */
using Loader;
using System;
using UnityEngine;

public class AndroidDevice : Device
{
    #region Base
    /// <summary>
    /// Shared by every instance and by the static helpers; stays null until JavaObject is first
    /// read.
    /// </summary>
    private static AndroidJavaObject javaObject = null;
    public static AndroidJavaObject JavaObject
    {
        get
        {
            // The activity is fetched from UnityPlayer.currentActivity only on first use, and
            // later reads reuse the reference; if the lookup yields null, it is tried again on the
            // next read.
            if (javaObject == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                javaObject = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return javaObject;
        }
    }

    public override float SDKVersion
    {
        get
        {
            // The Java side returns an int, which is widened to float here, so API level 30
            // becomes 30f.
            return JavaObject.Call<int>("getAndroidSDKVersion");
        }
    }
    #endregion

    #region properties

    /// <summary>
    /// IMEI
    /// </summary>
    public override string DeviceIMEI
    {
        get
        {
            return JavaObject.Call<string>("getDeviceIMEI");
        }
    }
    /// <summary>
    /// Mac Address
    /// </summary>
    public override string DeviceMac
    {
        get
        {
            return JavaObject.Call<string>("getDeviceMac");
        }
    }
    /// <summary>
    ///  device serial.
    /// </summary>
    public override string DeviceSerial
    {
        get
        {
            return JavaObject.Call<string>("getDeviceSerial");
        }
    }
    /// <summary>
    ///  device manufacturer.
    /// </summary>
    public override string DeviceManufacturer
    {
        get
        {
            return JavaObject.Call<string>("getDeviceManufacturer");
        }
    }
    /// <summary>
    ///  device model.
    /// </summary>
    public override string DeviceModel
    {
        get
        {
            return JavaObject.Call<string>("getDeviceModel");
        }
    }
    /// <summary>
    ///  get CPU frequency.
    /// </summary>
    public override int DeviceCPUFreq
    {
        get
        {
            // Reads the CPU's maximum frequency from the cpufreq file of core 0 only; other cores
            // are not consulted.
            string freqstr = GetDeviceSystemInfo("/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq");
            int deviceCPUFreq = 0;
            // If parsing fails, the value is left at 0, so a missing or non-numeric reading makes
            // the property return 0 instead of throwing.
            int.TryParse(freqstr, out deviceCPUFreq);
            // Integer division by 1024 truncates: a file value of 2265600 yields 2212.
            return (deviceCPUFreq / 1024);
        }
    }
    /// <summary>
    ///  cpu name.
    /// </summary>
    public override string DeviceCPUName
    {
        get
        {
            return JavaObject.Call<string>("getCPUName");
        }
    }
    /// <summary>
    ///  memory total.
    /// </summary>
    public override long DeviceMemoryTotal
    {
        get
        {
            // Zero doubles as the "not fetched yet" marker, so if the Java value is below 1024 the
            // quotient is 0 and the call repeats on every read; 3900000 becomes 3808 and is then
            // kept.
            if (deviceMemoryTotal == 0)
            {
                deviceMemoryTotal = JavaObject.Call<long>("getDeviceMemoryTotal") / 1024;
            }
            return deviceMemoryTotal;
        }
    }
    private long deviceMemoryTotal = 0;
    /// <summary>
    ///  get available memory.
    /// </summary>
    public override long DeviceMemoryAvaliable
    {
        get
        {
            // Unlike the total, this value is not cached, so each read makes a fresh JNI call; it
            // is scaled by 1024 the same way.
            return JavaObject.Call<long>("getDeviceMemoryAvaliable") / 1024;
        }
    }
    /// <summary>
    /// Static, so callers can use it without a Device instance; UmengAppKey, UmengChannel and
    /// GetMetaData all pass their key straight through to the Java getMetaData method.
    /// </summary>
    public static string MetaData(string name)
    {
        Debug.Log("name===away==003"+name); 
        return JavaObject.Call<string>("getMetaData", name);
    }
    /// <summary>
    ///  友盟推送设备ID.
    /// </summary>
    public override string UmengDeviceToken
    {
        get
        {
            return JavaObject.Call<string>("getUmengDeviceToken");
        }
    }
    /// <summary>
    ///  推送服务是否可用.
    /// </summary> 
    public override bool PushServiceEnabled
    {
        get
        {
            return JavaObject.Call<bool>("getPushServiceEnabled");
        }
        set
        {
            // The Java side holds the enabled state; nothing is stored on the C# side.
            JavaObject.Call("setPushServiceEnabled", value);  
        }
    }
    /// <summary>
    ///  获取或设置剪切板内容.
    /// </summary>
    public override string ClipboardData
    {
        get
        {
            return JavaObject.Call<string>("getClipboard");
        }
        set
        {
            JavaObject.Call("setClipboard", value);
        }
    }
    #endregion

    #region method
    /// <summary>
    /// A generic pass-through where the Java method interprets the name; DeviceCPUFreq passes a
    /// file path here.
    /// </summary>
    public static string GetDeviceSystemInfo(string name)
    {
        return JavaObject.Call<string>("getSystemInfo", name);
    }

    /// <summary>
    /// 添加一个本地通知并返回通知ID
    /// </summary>
    public override string AddLocalNotification(string title, string content, string ticker, DateTime time)
    {
        // The Java side receives the time as text, so it must read this exact layout: four-digit
        // year, zero-padded fields, a 24-hour clock and no time zone.
        string sTime = time.ToString("yyyy-MM-dd HH:mm:ss");
        // The returned ID is the value later passed to CancelLocalNotification.
        return JavaObject.Call<string>("AddLocalNotification", title, content, ticker, sTime);
    }

    /// <summary>
    /// 删除一个本地通知
    /// </summary> 
    public override void CancelLocalNotification(string id)
    {
        JavaObject.Call("CancelLocalNotification", id);
    }

    /// <summary>
    /// 清除所有通知
    /// </summary>
    public override void ClearLocalNotification()
    {
        JavaObject.Call("ClearLocalNotification");
    }

    /// <summary>
    /// 发送消息
    /// </summary> 
    public override void SendChannelMessage(string name, string data)
    {
        // The Java method names are given from the receiver's point of view, so a send here calls
        // ReceiveUnityMessage.
        JavaObject.Call("ReceiveUnityMessage", name, data);
    }
    public override void SendChannelData(string name, string args, byte[] data)
    {
        JavaObject.Call("ReceiveUnityData", name, args, data);
    }

    /// <summary>
    /// 播放视频
    /// </summary> 
    public override void PlayMovie(string name, string args)
    {
        JavaObject.Call("PlayMovie", name, args);
    }

    /// <summary>
    /// 重启应用
    /// </summary>
    public override void RestartApp()
    {
        JavaObject.Call("RestartApp");
    }

    /// <summary>
    /// 安装apk
    /// </summary>
    public override void InstallApk(string apk)
    {
        JavaObject.Call("InstallApk", apk);
    }

    #endregion

    #region MetaData
    public override string UmengAppKey
    {
        get
        {
            return MetaData("UMENG_APPKEY");
        }
    }
    public override string UmengChannel
    {
        get
        {
            return MetaData("UMENG_CHANNEL");
        }
    }
    public override string GetMetaData(string name)
    {
        return MetaData(name);
    }
    #endregion


    public override string GetSystemLanguage()
    {
        // A null result is not cached, so the Java call is made again until it returns a value.
        if (systemLanguage != null)
        {
            return systemLanguage;
        }
        systemLanguage = JavaObject.Call<string>("GetSystemLanguage");
        return systemLanguage;
    }
    private string systemLanguage = null;
    public override string GetSystemCountry()
    {
        if (systemCountry != null)
        {
            return systemCountry;
        }
        systemCountry = JavaObject.Call<string>("GetSystemCountry");
        return systemCountry;
    }
    private string systemCountry = null;

    public override int GetProcessMemory()
    {
        // The number comes straight from the Java method; its unit is set there.
        return JavaObject.Call<int>("GetProcessMemory");
    }
}
