/*
 * Tests check that LoadDevice sets DeviceManager.Device for each platform, then test the Windows,
 * Android and iOS devices against engine state. That state is Application.platform, SystemInfo,
 * PlayerPrefs, and the GameActivity from UnityPlayer.currentActivity. The tests fill that activity
 * with files, metadata and an SDK version, and AndroidDevice reads them back. They also read its
 * notifications map and received log to see what the device sent. Each test sets the state it
 * needs before building a device, because the state is shared and never reset between tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using com.unity3d.player;
using Loader;
using UnityEngine;
using Xunit;

// The scripts share static state (platform, current device, current language, frame count).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeviceTests
{
    [Theory]
    [InlineData(RuntimePlatform.Android, typeof(AndroidDevice))]
    [InlineData(RuntimePlatform.IPhonePlayer, typeof(IOSDevice))]
    [InlineData(RuntimePlatform.WindowsEditor, typeof(WindowsDevice))]
    [InlineData(RuntimePlatform.LinuxPlayer, typeof(WindowsDevice))]
    public void LoadDevicePicksThePlatformsDevice(RuntimePlatform platform, Type expected)
    {
        Application.platform = platform;
        // Nothing runs after AddComponent, so LoadDevice must pick the device as it is added.
        new GameObject("LoadDevice").AddComponent<LoadDevice>();
        Assert.IsType(expected, DeviceManager.Device);
    }

    [Fact]
    public void LoadDeviceLeavesTheDeviceOnAnotherPlatform()
    {
        // WebGL has no device of its own, so the device set beforehand must survive as the same
        // instance rather than be replaced or cleared.
        Device before = new IOSDevice();
        DeviceManager.Device = before;
        Application.platform = RuntimePlatform.WebGLPlayer;
        new GameObject("LoadDevice").AddComponent<LoadDevice>();
        Assert.Same(before, DeviceManager.Device);
    }

    [Fact]
    public void WindowsDeviceAnswersWhatADesktopHas()
    {
        WindowsDevice device = new WindowsDevice();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, device.DeviceID);
        Assert.Equal(SystemInfo.processorType, device.DeviceCPUName);
        Assert.True(device.DeviceMemoryTotal > 0);
        Assert.True(device.GetProcessMemory() > 0);
        device.ClipboardData = "desktop";
        Assert.Equal("desktop", device.ClipboardData);
        device.PushServiceEnabled = true;
        // Setting the push service on has no effect on the desktop device, which always reports it
        // off.
        Assert.False(device.PushServiceEnabled);
        Assert.Equal(string.Empty, device.AddLocalNotification("t", "c", "k", DateTime.Now));
        Assert.Equal(string.Empty, device.DeviceIMEI);
    }

    [Fact]
    public void AndroidDeviceReadsTheDeviceThroughJava()
    {
        GameActivity phone = UnityPlayer.currentActivity;
        // AndroidDevice reads proc/meminfo and the cpufreq file under this temporary root, so the
        // test controls what the device sees.
        phone.root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(phone.root, "proc"));
        Directory.CreateDirectory(Path.Combine(phone.root, "sys/devices/system/cpu/cpu0/cpufreq"));
        string freq = Path.Combine(phone.root, "sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq");
        string meminfo = Path.Combine(phone.root, "proc/meminfo");
        // The values are in kHz and kB and divide by 1024: 1843200 gives 1800, 2048000 gives 2000
        // and 1024000 gives 1000.
        File.WriteAllText(freq, "1843200\n");
        File.WriteAllText(meminfo, "MemTotal:        2048000 kB\nMemAvailable:    1024000 kB\n");
        phone.sdkVersion = 29;
        phone.imei = "356938035643809";
        AndroidDevice device = new AndroidDevice();

        Assert.Equal(29f, device.SDKVersion);
        Assert.Equal("356938035643809", device.DeviceIMEI);
        Assert.Equal(1800, device.DeviceCPUFreq);
        Assert.Equal(2000, device.DeviceMemoryTotal);
        Assert.Equal(1000, device.DeviceMemoryAvaliable);
        // The total is asked of Java once; the available memory every time.
        File.WriteAllText(meminfo, "MemTotal:        4096000 kB\nMemAvailable:    512000 kB\n");
        // After the rewrite the total is still 2000, because it is cached, while the available
        // memory is read again: 512000 / 1024 = 500.
        Assert.Equal(2000, device.DeviceMemoryTotal);
        Assert.Equal(500, device.DeviceMemoryAvaliable);
        File.WriteAllText(freq, "fast");
        // A frequency that does not parse as a number gives 0 instead of an exception.
        Assert.Equal(0, device.DeviceCPUFreq);
    }

    [Fact]
    public void AndroidDeviceKeepsTheLanguageJavaGave()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            AndroidDevice device = new AndroidDevice();
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Assert.Equal("fr", device.GetSystemLanguage());
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The first answer is kept, so changing the culture later does not change the
            // language.
            Assert.Equal("fr", device.GetSystemLanguage());
        }
        finally
        {
            // CurrentCulture is shared by the thread's later tests, so it is put back even when an
            // assertion fails.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void AndroidDeviceServesTheApp()
    {
        GameActivity phone = UnityPlayer.currentActivity;
        phone.metaData["UMENG_APPKEY"] = "appkey";
        phone.metaData["UMENG_CHANNEL"] = "channel";
        AndroidDevice device = new AndroidDevice();

        // UmengAppKey reads the UMENG_APPKEY metadata entry, the same store that GetMetaData
        // reads.
        Assert.Equal("appkey", device.UmengAppKey);
        Assert.Equal("channel", device.GetMetaData("UMENG_CHANNEL"));
        device.ClipboardData = "copied";
        Assert.Equal("copied", device.ClipboardData);
        string id = device.AddLocalNotification("Energy", "full", "ticker", new DateTime(2026, 12, 14, 9, 0, 0));
        // The notification is stored under the returned id as "yyyy-MM-dd HH:mm:ss title:
        // content", and the ticker is not part of the text.
        Assert.Equal("2026-12-14 09:00:00 Energy: full", phone.notifications[id]);
        device.CancelLocalNotification(id);
        // Cancelling with the same id removes the entry, so ids must match between add and cancel.
        Assert.False(phone.notifications.ContainsKey(id));
        device.SendChannelMessage("login", "ok");
        // The message reaches the activity as "message", the channel name and the text, joined by
        // spaces.
        Assert.Contains("message login ok", phone.received);
    }

    [Fact]
    public void IOSDeviceKeepsItsIdAndCallsTheNativePlayer()
    {
        PlayerPrefs.filePath = Path.GetTempFileName();
        // Deleting the temporary file makes PlayerPrefs start with no stored identifier.
        File.Delete(PlayerPrefs.filePath);
        IOSDevice device = new IOSDevice();
        SystemInfo.operatingSystem = "iOS 17.2.1";
        // SystemInfo is set after construction, so the version is read on access; only major and
        // minor are used, so "17.2.1" gives 17.2.
        Assert.Equal(17.2f, device.SDKVersion);

        Assert.Equal(SystemInfo.deviceUniqueIdentifier.ToLower(), device.DeviceID);
        // The first read lowercases the unique identifier and stores it under device_identifier.
        Assert.Equal(device.DeviceID, PlayerPrefs.GetString("device_identifier"));
        PlayerPrefs.SetString("device_identifier", "kept-id");
        // DeviceSerial returns whatever is stored now, not the id computed at first read.
        Assert.Equal("kept-id", device.DeviceSerial);
        device.ClipboardData = "剪切板";
        Assert.Equal("剪切板", device.ClipboardData);
        IPAddress address = IPAddress.Parse(device.GetIPV6("localhost"));
        // Depending on how the host resolves localhost, the result may be ::1 or an IPv4 loopback
        // mapped into IPv6, and either is accepted.
        Assert.True(address.Equals(IPAddress.IPv6Loopback) || IPAddress.IsLoopback(address.MapToIPv4()));
    }
}
