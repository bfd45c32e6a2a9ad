/*
 * Two Newtonsoft converters for values that the server sends as strings. The first maps "O" and
 * "N" to booleans and back. The second accepts either a single string or an array of strings and
 * always returns a string array. CanConvert matches only string, or string and string[] for the
 * second converter.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Utilities.Services;

namespace Network.Facades.JsonConverters
{
    public class FrenchStringBooleanToBooleanConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(String);
        }

        /// <summary>
        /// Override pour la deserialisation
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            string value = (reader.Value as string);
            // Only the exact uppercase letters convert. "o", "Oui", null or any other value logs a
            // warning and falls back to false, so an unexpected value does not throw.
            if (value == "O") return true;
            else if (value == "N") return false;
            else{
                UtilitiesServicesLocator.LogService.Logger.Warning($"La désérialisation ne peut convertir {value} en Boolean les seules valeurs acceptées sont \'O\' ou \'N\' ");
                return false;
            }
        }

        /// <summary>
        /// Override pour sertialisation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Unboxes value as a bool: true writes "O" and false writes "N".
            if ((bool)value) writer.WriteValue("O");
            else writer.WriteValue("N");
        }
    }

    class StringOrListToListConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            if (objectType == typeof(string[])) return true;
            else if (objectType == typeof(string)) return true;
            else return false;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var result = new List<string>();
            
            // A bare string becomes a one-element array; for example, "fr" gives ["fr"].
            if(reader.TokenType == JsonToken.String)
            {
                result.Add((reader.Value as string));
                return result.ToArray();
            }
            else if (reader.TokenType == JsonToken.StartArray)
            {
                // Reads tokens until EndArray, leaving the reader on that token, and keeps only
                // non-empty strings. For example, ["a", "", null, "b"] yields ["a", "b"], and
                // numbers are skipped because their Value is not a string.
                while (reader.Read())
                {
                    if (!String.IsNullOrEmpty((reader.Value as string)))
                    {
                        result.Add((reader.Value as string));
                    }
                    else if (reader.TokenType == JsonToken.EndArray)
                        break;
                }
                return result.ToArray();
            }
            else
                throw new ArgumentOutOfRangeException("La désérialisation ne peut convertir l'objet en liste, les types acceptées sont string ou string[]");
        }

        /// <summary>
        /// Serializing a property that uses this converter therefore throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // j'ai pas besoin de faire la conversion, on me renvoie pas de liste
            throw new NotImplementedException("La sérialisation de cet objet n'est pas nécessaire");
        }
    }
}
