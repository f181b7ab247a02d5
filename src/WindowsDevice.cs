/*
 * Answers the game's Device calls on a desktop. The OS major version comes from .NET; the
 * clipboard, unique id, model, processor and total memory come from the engine's GUIUtility and
 * SystemInfo; language, country and process memory come from the current culture and this process.
 * Phone-only queries give an empty string, 0 or false, and the notification, channel, movie,
 * restart and install calls do nothing. DeviceID is not overridden, so it answers with
 * SystemInfo.deviceUniqueIdentifier through DeviceSerial.
 */
using Loader;
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// Desktop helper for the editor and the PC. What a desktop has comes from the engine and this
/// machine; anything it lacks returns an empty string, 0 or false, or does nothing, as on iOS.
/// </summary>
public class WindowsDevice : Device
{
    #region properties
    /// <summary>
    /// The major version of the operating system.
    /// </summary>
    public override float SDKVersion
    {
        get
        {
            // A whole number in a float: for example 10 on both Windows 10 and 11, whose versions
            // both start with 10.
            return Environment.OSVersion.Version.Major;
        }
    }

    public override string ClipboardData
    {
        get
        {
            return GUIUtility.systemCopyBuffer;
        }
        set
        {
            // Whatever is set here is what the getter reads back.
            GUIUtility.systemCopyBuffer = value;
        }
    }

    public override string DeviceIMEI
    {
        get
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The address of the first adapter other than loopback that is up and has one, as
    /// "a1:b2:c3:d4:e5:f6".
    /// </summary>
    public override string DeviceMac
    {
        get
        {
            // Adapters without a physical address give an empty byte array and are skipped; when
            // none is left, the empty array makes an empty string.
            byte[] address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(a => a.NetworkInterfaceType != NetworkInterfaceType.Loopback && a.OperationalStatus == OperationalStatus.Up)
                .Select(a => a.GetPhysicalAddress().GetAddressBytes())
                .FirstOrDefault(bytes => bytes.Length > 0) ?? new byte[0];
            // Each byte becomes two lowercase hex digits, so the bytes 2, 0 and 255 give
            // "02:00:ff".
            return string.Join(":", address.Select(b => b.ToString("x2")));
        }
    }

    public override string DeviceSerial
    {
        get
        {
            // DeviceID returns this too, since WindowsDevice keeps no id of its own.
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    public override string DeviceManufacturer
    {
        get
        {
            return string.Empty;
        }
    }

    public override string DeviceModel
    {
        get
        {
            return SystemInfo.deviceModel;
        }
    }

    public override int DeviceCPUFreq
    {
        get
        {
            return 0;
        }
    }

    public override string DeviceCPUName
    {
        get
        {
            return SystemInfo.processorType;
        }
    }

    /// <summary>
    /// In megabytes.
    /// </summary>
    public override long DeviceMemoryTotal
    {
        get
        {
            return SystemInfo.systemMemorySize;
        }
    }

    public override long DeviceMemoryAvaliable
    {
        get
        {
            return 0;
        }
    }

    public override string UmengDeviceToken
    {
        get
        {
            return string.Empty;
        }
    }

    public override bool PushServiceEnabled
    {
        get
        {
            return false;
        }
        // The value is dropped, so reading back after setting true still gives false.
        set
        {
        }
    }
    #endregion

    #region method
    public override string AddLocalNotification(string title, string content, string ticker, DateTime time)
    {
        // The empty id makes CancelLocalNotification a no-op as well.
        return string.Empty;
    }

    public override void CancelLocalNotification(string id)
    {
    }

    public override void ClearLocalNotification()
    {
    }

    public override void SendChannelMessage(string name, string data)
    {
    }

    public override void SendChannelData(string name, string args, byte[] data)
    {
    }

    public override void PlayMovie(string name, string args)
    {
    }

    public override void RestartApp()
    {
    }

    public override void InstallApk(string apk)
    {
    }

    public override string GetSystemLanguage()
    {
        return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
    }

    public override string GetSystemCountry()
    {
        // Both this and GetSystemLanguage follow the current culture: under en-US they give "US"
        // and "en".
        return RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }

    /// <summary>
    /// This process's memory in MB.
    /// </summary>
    public override int GetProcessMemory()
    {
        // Bytes divided by 1048576, truncated: 157286400 bytes give 150.
        return (int)(Environment.WorkingSet / (1024 * 1024));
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
            // GetMetaData is not overridden either, so every metadata lookup gives the base
            // class's empty string.
            return string.Empty;
        }
    }
    #endregion
}
