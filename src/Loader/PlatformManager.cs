/*
 * Says which platform the game runs on by comparing Application.platform with the engine's
 * platform values. Each property reads it anew, so a change to Application.platform, such as the
 * host makes from its argument, shows at once.
 */
using UnityEngine;

namespace Loader
{
    public static class PlatformManager
    {
        public static bool IsAndroid
        {
            get { return Application.platform == RuntimePlatform.Android; }
        }

        public static bool IsIOS
        {
            get { return Application.platform == RuntimePlatform.IPhonePlayer; }
        }

        public static bool IsEditor
        {
            get
            {
                RuntimePlatform platform = Application.platform;
                // The player platforms count as PC and not as editor, and WebGLPlayer makes all
                // four properties false.
                return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
            }
        }

        public static bool IsPC
        {
            get
            {
                RuntimePlatform platform = Application.platform;
                return platform == RuntimePlatform.WindowsPlayer || platform == RuntimePlatform.OSXPlayer || platform == RuntimePlatform.LinuxPlayer;
            }
        }
    }
}
