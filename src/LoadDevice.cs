/*
 * When the object awakes, creates the Device implementation for the current platform and stores it
 * in DeviceManager.Device; on any other platform the value is left as it was.
 */
using UnityEngine;
using Loader;


public class LoadDevice : MonoBehaviour
{

    void Awake()
    {
        if (PlatformManager.IsAndroid)
        {
            DeviceManager.Device = new AndroidDevice();
        }
        else if (PlatformManager.IsIOS)
        {
            DeviceManager.Device = new IOSDevice();
        }
        else if (PlatformManager.IsEditor || PlatformManager.IsPC)
        {
            DeviceManager.Device = new WindowsDevice();
        }
    }

}
