// The start: plays the engine for the game's scripts. It sets the platform from its first argument
// (none: this machine's), builds what a scene would hold, sends the engine's messages, advances a
// frame, and prints what each part gave back.
using System;
using System.Collections.Generic;
using System.Linq;
using com.unity3d.player;
using Loader;
using QUASATOR.Language;
using QUASATOR.UI;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument, the platform stays the one the engine picked for this machine. A name
        // such as Android must match a RuntimePlatform member exactly, or Enum.Parse throws before
        // anything runs.
        if (args.Length > 0)
        {
            Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        }
        // ShowVisibility raises this by one to reach the next frame.
        Time.frameCount = 1;
        if (PlatformManager.IsAndroid)
        {
            PlayPhone(UnityPlayer.currentActivity);
        }

        // The object is active, so AddComponent runs the component's Awake and OnEnable at once.
        // The phone values above are set before that, and DeviceManager.Device is read only after
        // it.
        new GameObject("LoadDevice").AddComponent<LoadDevice>();
        Console.WriteLine("platform: " + Application.platform);
        Console.WriteLine("device: " + (DeviceManager.Device == null ? "none" : DeviceManager.Device.GetType().Name));
        if (DeviceManager.Device != null)
        {
            ShowDevice(DeviceManager.Device);
        }
        ShowLanguage();
        ShowMeshEffects();
        ShowVisibility();
    }

    /// <summary>
    /// What a phone has and this machine lacks.
    /// </summary>
    private static void PlayPhone(GameActivity phone)
    {
        // The activity's matching getter returns each field as it is: sdkVersion through
        // getAndroidSDKVersion, and a metaData entry through getMetaData with its key.
        phone.sdkVersion = 30;
        phone.imei = "356938035643809";
        phone.mac = "02:00:00:44:55:66";
        phone.serial = "R58M12ABCDE";
        phone.manufacturer = "samsung";
        phone.model = "SM-G973F";
        phone.umengDeviceToken = "Ak3f9Tt0Yl2m";
        phone.metaData["UMENG_APPKEY"] = "5fbd8c91582319435a7156ba";
        phone.metaData["UMENG_CHANNEL"] = "google_play";
    }

    private static void Show(string name, object value)
    {
        Console.WriteLine("  " + name + ": " + value);
    }

    /// <summary>
    /// Reads the device's properties and calls its methods in turn. ClearLocalNotification is
    /// called only for an AndroidDevice, where the activity's record can be printed around it.
    /// </summary>
    private static void ShowDevice(Device device)
    {
        Show("SDKVersion", device.SDKVersion);
        Show("DeviceID", device.DeviceID);
        Show("DeviceIMEI", device.DeviceIMEI);
        Show("DeviceMac", device.DeviceMac);
        Show("DeviceSerial", device.DeviceSerial);
        Show("DeviceManufacturer", device.DeviceManufacturer);
        Show("DeviceModel", device.DeviceModel);
        Show("DeviceCPUFreq", device.DeviceCPUFreq);
        Show("DeviceCPUName", device.DeviceCPUName);
        Show("DeviceMemoryTotal", device.DeviceMemoryTotal);
        Show("DeviceMemoryAvaliable", device.DeviceMemoryAvaliable);
        Show("UmengDeviceToken", device.UmengDeviceToken);
        Show("UmengAppKey", device.UmengAppKey);
        Show("UmengChannel", device.UmengChannel);
        Show("GetMetaData(UMENG_CHANNEL)", device.GetMetaData("UMENG_CHANNEL"));
        // Set, then read back: WindowsDevice ignores the value and still prints False.
        device.PushServiceEnabled = true;
        Show("PushServiceEnabled after setting it", device.PushServiceEnabled);
        device.ClipboardData = "copied text";
        Show("ClipboardData after setting it", device.ClipboardData);
        // WindowsDevice returns an empty id for each. The activity numbers notifications from 1,
        // so in a fresh run the ids it hands out are "1" and "2".
        string first = device.AddLocalNotification("Energy", "Your energy is full", "Energy full", new DateTime(2026, 12, 14, 9, 0, 0));
        string second = device.AddLocalNotification("Event", "The event starts", "Event", new DateTime(2026, 12, 15, 20, 0, 0));
        Show("AddLocalNotification ids", first + ", " + second);
        // Only the first is cancelled, so on Android the notifications printed below show whether
        // the cancel reached the activity.
        device.CancelLocalNotification(first);
        device.SendChannelMessage("login", "{\"user\":1}");
        device.SendChannelData("upload", "avatar", new byte[] { 1, 2, 3, 4 });
        device.PlayMovie("intro.mp4", "skippable");
        // RestartApp and InstallApk do nothing on WindowsDevice, so the run goes on.
        device.RestartApp();
        device.InstallApk("update.apk");
        Show("GetSystemLanguage", device.GetSystemLanguage());
        Show("GetSystemCountry", device.GetSystemCountry());
        Show("GetProcessMemory", device.GetProcessMemory());
        Show("GetIPV6(localhost)", device.GetIPV6("localhost"));
        if (device is AndroidDevice)
        {
            GameActivity phone = UnityPlayer.currentActivity;
            Show("activity notifications", string.Join(" | ", phone.notifications.Select(n => n.Key + " " + n.Value)));
            Show("activity received", string.Join(" | ", phone.received));
            device.ClearLocalNotification();
            Show("activity notifications after clearing", phone.notifications.Count);
        }
    }

    private static void ShowLanguage()
    {
        GameObject title = new GameObject("Title");
        title.AddComponent<RectTransform>();
        Text titleText = title.AddComponent<Text>();
        titleText.text = "authored";
        // Its Awake and OnEnable run here, on an active object, so the next line prints the text
        // as they left it, before any stringID is set.
        LanguageTool tool = title.AddComponent<LanguageTool>();
        Console.WriteLine("LanguageTool with ID 0: " + titleText.text);
        tool.stringID = 1;
        tool.endWithSemicolon = true;
        // currentLanguage is a plain static field that notifies nobody, so setText is called after
        // each change to apply it.
        foreach (LanguageManager.Language language in new[] { LanguageManager.Language.KO_KR, LanguageManager.Language.EN_US })
        {
            LanguageManager.currentLanguage = language;
            tool.setText();
            Console.WriteLine("LanguageTool with ID 1 in " + language + ": " + titleText.text);
        }

        // Authored inactive, so that Init captures the layout before OnEnable draws it.
        GameObject label = new GameObject("Label");
        label.SetActive(false);
        // Added while the object is inactive, these components get no Awake or OnEnable until
        // SetActive(true) below.
        label.AddComponent<RectTransform>();
        Text text = label.AddComponent<Text>();
        label.AddComponent<ContentSizeFitter>();
        LanguageTextFitter fitter = label.AddComponent<LanguageTextFitter>();
        // Init runs while the size is 30, and SaveLanguageConfig runs after it becomes 20 with
        // language JA_JP, so the two calls see different sizes.
        text.fontSize = 30;
        fitter.Init();
        fitter.language = LanguageManager.Language.JA_JP;
        text.fontSize = 20;
        fitter.SaveLanguageConfig();
        label.SetActive(true);
        foreach (LanguageManager.Language language in new[] { LanguageManager.Language.JA_JP, LanguageManager.Language.ZH_CN })
        {
            LanguageManager.currentLanguage = language;
            // The enabled setter sends OnEnable only on a change from false to true on an awake,
            // active object, so both assignments are needed to run it again.
            fitter.enabled = false;
            fitter.enabled = true;
            Console.WriteLine("LanguageTextFitter turned on again in " + language + ": font size " + text.fontSize);
        }
    }

    private static void ShowMeshEffects()
    {
        // Each effect gets a stream in the engine's order: a text glyph quad, an image quad, a sliced image.
        Console.WriteLine("Gradient: " + Modify<Gradient>(6));
        Console.WriteLine("ImageGradient: " + Modify<ImageGradient>(6));
        // 54 vertices are nine quads of six: the three by three pieces of a sliced image.
        Console.WriteLine("ImageCommonGradient: " + Modify<ImageCommonGradient>(54));
    }

    /// <summary>
    /// Runs one effect on a new active object over vertexCount copies of one gray vertex and
    /// returns their colors as (r,g,b), with a bar before each group of six, so 54 vertices print
    /// as nine groups.
    /// </summary>
    private static string Modify<T>(int vertexCount) where T : BaseMeshEffect, new()
    {
        T effect = new GameObject(typeof(T).Name).AddComponent<T>();
        VertexHelper vh = new VertexHelper();
        // Every vertex starts as (128,128,128), so any change an effect makes to r, g or b shows
        // in the output.
        vh.AddUIVertexTriangleStream(Enumerable.Repeat(new UIVertex { color = new Color32(128, 128, 128, 255) }, vertexCount).ToList());
        effect.ModifyMesh(vh);
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);
        // The test i % 6 == 0, past the first vertex, puts "| " before vertices 6, 12 and so on.
        return string.Join(" ", stream.Select((v, i) => (i > 0 && i % 6 == 0 ? "| " : "") + "(" + v.color.r + "," + v.color.g + "," + v.color.b + ")"));
    }

    private static void ShowVisibility()
    {
        VisibilityProxy proxy = new GameObject("Proxy").AddComponent<VisibilityProxy>();
        proxy.OnWillRenderObject();
        Console.WriteLine("VisibilityProxy in the frame it was rendered: " + proxy.WasVisibleThisFrame());
        // Advances one frame with no further render call.
        Time.frameCount++;
        Console.WriteLine("VisibilityProxy in the next frame: " + proxy.WasVisibleThisFrame());
    }
}
