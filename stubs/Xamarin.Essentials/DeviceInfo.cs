// Stand-in for Xamarin.Essentials' DeviceInfo, DevicePlatform, DeviceType, AppInfo and DeviceDisplay:
// the device is the machine the host runs on, playing the app's Android head.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        DevicePlatform(string devicePlatform) => this.devicePlatform = devicePlatform;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public bool Equals(DevicePlatform other) => devicePlatform == other.devicePlatform;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => devicePlatform?.GetHashCode() ?? 0;

        public override string ToString() => devicePlatform ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        /// <summary>
        /// Model gives the host machine name and Manufacturer the host's OS platform name, not the
        /// device's model and maker.
        /// </summary>
        public static string Model => Environment.MachineName;

        public static string Manufacturer => Environment.OSVersion.Platform.ToString();

        public static string VersionString => Environment.OSVersion.Version.ToString();

        /// <summary>
        /// Always Physical in this stub, unlike Xamarin.Essentials, which reports Virtual when
        /// running on an emulator.
        /// </summary>
        public static DeviceType DeviceType => DeviceType.Physical;
    }

    public static class AppInfo
    {
        static AssemblyName App => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();

        public static string PackageName => App.Name;

        public static string VersionString => App.Version.ToString(3);

        public static string BuildString => App.Version.Revision.ToString();
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }

    public static class DeviceDisplay
    {
        // The host shows a phone screen of 1080 x 1920 pixels.
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920);
    }
}
