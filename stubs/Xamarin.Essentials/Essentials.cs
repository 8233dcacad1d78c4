// Stand-in for Xamarin.Essentials (not served here): the phone's services, answered from this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        /// <summary>Internet when a network interface other than loopback is up.</summary>
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkAccess.Internet : NetworkAccess.Local;
    }

    /// <summary>Values kept in a file in the app's personal folder; a key never set reads as null.</summary>
    public static class SecureStorage
    {
        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ".securestorage.json");

        private static Dictionary<string, string> Read()
            => File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

        public static Task<string> GetAsync(string key)
            => Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);

        public static Task SetAsync(string key, string value)
        {
            var values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            return Task.CompletedTask;
        }
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height) { Width = width; Height = height; }
        public double Width { get; }
        public double Height { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>The stand-in phone's screen.</summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920);
    }

    public static class VersionTracking
    {
        /// <summary>The version of the app's assembly.</summary>
        public static string CurrentVersion => (Xamarin.Forms.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly())?.GetName().Version?.ToString(3);
    }

    public static class Launcher
    {
        /// <summary>Opening a site is shown on the console host.</summary>
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("[open] " + uri);
            return Task.CompletedTask;
        }
    }
}
