/*
 * JSON shape read by FlurlHTTPHeadersService.Initialize: a list of URL, header key and value
 * entries.
 */
namespace Network.Services.HTTPHeadersService
{
    public class HeardersConfiguration
    {
        public Header[] Headers { get; set; }
    }

    public class Header
    {
        public string Url { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
