/*
 * Lets Json.NET write a StringBuilder as a plain JSON string and read a JSON string back into a
 * new StringBuilder.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace Models.CloudConfiguration.JsonConverters
{
    public class StringBuilderToStringConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(System.Text.StringBuilder);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // A null token or any non-string token yields an empty builder instead of throwing.
            var value = reader.Value as string;

            return value != null ? new StringBuilder(value) : new StringBuilder();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast relies on CanConvert having accepted only StringBuilder.
            var stringBuilder = (StringBuilder) value;

            writer.WriteValue(stringBuilder.ToString());
        }
    }
}
