/*
 * Contract for saving and reading objects or bytes by file name and secure values by key, and for
 * clearing everything; the save methods report success as a bool.
 */
namespace Utilities.StorageService
{
    /// <summary>
    /// Stockage d'objets sur le périphérique.
    /// </summary>
    public interface IStorageService
    {
        T GetObject<T>(string FileName);
        bool SaveObject(string FileName, object GenericObject);
        bool SaveByteObject(string FileName, byte[] byteObject);
        bool SaveSecureObject(string Key, object value);
        T GetSecureObject<T>(string Key);
        void ClearAll();
    }
}
