namespace Loader
{
    public static class DeviceManager
    {
        /// <summary>
        /// The device of the platform the game runs on, set by LoadDevice.
        /// </summary>
        public static Device Device { get; set; }
    }
}
