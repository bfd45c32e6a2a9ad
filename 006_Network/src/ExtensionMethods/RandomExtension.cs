/*
 * Random extensions that build strings: NextString draws each character independently from a set,
 * while NextGuid ignores the Random instance and returns a new GUID string.
 */
using System;
using System.Linq;

namespace Network.ExtensionMethods
{
    public static class RandomExtension
    {
        public static string NextString(this Random random, int length, string characterSet = "abcdefghijklmnopqrstuvwxyz0123456789")
        {
            // Repeats the set once per position and picks a random index in each copy, so length 3
            // gives three draws and length 0 gives an empty string.
            return new string(Enumerable.Repeat(characterSet, length).Select(s => s[random.Next(s.Length)]).ToArray());
        }

        public static string NextGuid(this Random random)
        {
            return Guid.NewGuid().ToString();
        }
    }
}
