/*
 * Reports an update's type, the count of updated items, an error count and a running log. The log
 * is serialized as a single string through the StringBuilder converter.
 */
using System.Text;
using Models.CloudConfiguration.JsonConverters;
using Newtonsoft.Json;

namespace Models.CloudConfiguration
{
    public class UpdateResult
    {
        public UpdateResult()
        {
            UpdateLog = new StringBuilder();
        }

        public UpdateType UpdateType { get; set; }

        public int ItemsUpdated { get; set; }

        public int Errors { get; set; }

        [JsonConverter(typeof(StringBuilderToStringConverter))]
        public StringBuilder UpdateLog { get; set; }
    }
}
