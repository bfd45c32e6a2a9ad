// Stand-in for Xamarin.Essentials' SecureStorage: one file a key in a folder under LocalApplicationData.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        static readonly string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "xamarin.essentials.securestorage");

        static string PathOf(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            var name = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(key))
                name.Append(b.ToString("x2"));
            return Path.Combine(folder, name.ToString());
        }

        public static Task<string> GetAsync(string key)
        {
            var path = PathOf(key);
            return Task.FromResult(File.Exists(path) ? File.ReadAllText(path) : null);
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            var path = PathOf(key);
            Directory.CreateDirectory(folder);
            // The value is written as plain text, unlike Xamarin.Essentials, which encrypts it
            // with the platform keystore.
            File.WriteAllText(path, value);
            return Task.CompletedTask;
        }

        public static void RemoveAll()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
