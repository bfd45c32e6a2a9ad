/*
 * Contract for managing HTTP headers per URL, where each add, update or remove call reports
 * success as a boolean.
 */
namespace Network.Services.HTTPHeadersService
{
    public interface IHTTPHeadersService
    {
        void Initialize();
        bool AddHeader(string Url, string key, string value);
        bool UpdateHeader(string Url, string key, string value);
        bool RemoveHeader(string Url, string key);
    }
}
