// The Android host's part, in place of Android: starts LanteVan's App on this host's Xamarin.Forms platform
// services and plays the phone's screen and touch in text. Reads commands from standard input (a pipe or a
// terminal): tap N, type N text, swipe N left|right, back, answer TEXT, quit.
using System;

namespace LanteVan.Host
{
    static class Program
    {
        static void Main()
        {
            // The app's own data folder, as on a phone: its "clear cache" deletes every file there.
            var data = Environment.GetEnvironmentVariable("XDG_DATA_HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "/.local/share/lantevan";
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", System.IO.Directory.CreateDirectory(data).FullName);
            using var phone = new Phone();
            phone.Start(() => new App());
            Console.Write(phone.Screen());
            string command;
            while (!phone.Ended && (command = Console.ReadLine()) != null)
                if (command.Trim().Length > 0)
                    Console.Write(phone.Do(command));
        }
    }
}
