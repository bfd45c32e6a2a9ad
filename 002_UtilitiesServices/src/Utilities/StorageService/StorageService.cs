using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Utilities.StorageService
{
    /// <summary>
    /// Implementation du stockege d'object en JSON sur le périphérique.
    /// </summary>
    public class StorageService : IStorageService
    {
        /// <summary>
        /// Répertoire de stockage
        /// </summary>
        private string _basePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);      
        
        /// <summary>
        /// Vérifie si un fichier existe.
        /// </summary>
        /// <param name="FileName"><see cref="string"/></param>
        /// <returns><c>True</c> si le fichier existe, <c>false</c> sinon.</returns>
        public bool CheckIfObjectExists(string FileName)
        {
            string path = Path.Combine(_basePath, FileName);
            return File.Exists(path);
        }

        /// <summary>
        /// Recupération d'un objet binaire présent en data local
        /// </summary>
        /// <param name="FileName"><see cref="string"/></param>
        /// <returns><see cref="byte"/>[]</returns>
        public byte[] GetByteObject(string FileName)
        {
            if (CheckIfObjectExists(FileName))
            {
                string path = Path.Combine(_basePath, FileName);
                return File.ReadAllBytes(path);
            }
            return null;
        }

        /// <summary>
        /// Récupération d'un objet JSON déserialisé vers un type <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T">Type de l'objet à déserialiser ou null si l'objet n'existe pas</typeparam>
        /// <param name="FileName"><see cref="string"/></param>
        /// <returns><typeparamref name="T"/></returns>
        public T GetObject<T>(string FileName)
        {
            if (CheckIfObjectExists(FileName))
            {
                string path = Path.Combine(_basePath, FileName);
                string JSONFile = File.ReadAllText(path);
                return JsonConvert.DeserializeObject<T>(JSONFile);
            }
            return default(T);
        }

        /// <summary>
        /// Sauvegarde d'un tableau de byte dans un fichier binaire
        /// </summary>
        /// <param name="FileName"><see cref="string"/></param>
        /// <param name="byteObject"><see cref="byte"/>[]</param>
        /// <returns>true </returns>
        public bool SaveByteObject(string FileName, byte[] byteObject)
        {
            try
            {
                string path = Path.Combine(_basePath, FileName);
                File.WriteAllBytes(path, byteObject);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sauvegarde d'un Objet quelconque vers un fichier et serialisation en JSON
        /// </summary>
        /// <param name="FileName"><see cref="string"/></param>
        /// <param name="GenericObject"><see cref="object"/></param>
        /// <returns>true si le fichier a été écrit</returns>
        public bool SaveObject(string FileName, object GenericObject)
        {
            try
            {
                string path = Path.Combine(_basePath, FileName);
                var JSONObject = JsonConvert.SerializeObject(GenericObject);
                File.WriteAllText(path, JSONObject);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stockage sécurisé d'un objet dans le container setting de l'OS'
        /// </summary>
        /// <param name="Key"><see cref="object"/></param> la clé de l'objet qui doit etre utilisée pour la récuperation de l'objet
        /// <param name="value"><see cref="object"/></param> la valeur de l'objet
        /// <returns>true, false en cas d'erreur</returns>
        public bool SaveSecureObject(string Key, object value) 
        {
            try
            {
                var JSONObject = JsonConvert.SerializeObject(value);
                SecureStorage.SetAsync(Key, JSONObject).Wait();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Récupération sécurisé d'un objet dans le container setting de l'OS
        /// </summary>
        /// <typeparam name="T">Type de l'objet à récupérer</typeparam>
        /// <param name="key"><see cref="object"/> clé de l'objet à récupéré</param>
        /// <returns><see cref="object"/> : type (<typeparamref name="T"/>)</returns> type désérialisé par <typeparamref name="T"/> de l'objet json
        public T GetSecureObject<T>(string Key) 
        {
            var json = SecureStorage.GetAsync(Key).Result;
            if (json != null)
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            else 
            {
                return default(T);
            }
        }

        public void ClearAll() 
        {
            var files = Directory.GetFiles(_basePath).ToList();
            files.ForEach(fichier =>
            {
                if (File.Exists(fichier))
                    File.Delete(fichier);
            });

            //Suppression de tous les objets dans SecureStorage
            SecureStorage.RemoveAll();
            
        }
    }
}
