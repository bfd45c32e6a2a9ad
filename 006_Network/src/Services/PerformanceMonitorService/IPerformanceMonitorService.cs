/*
 * Contract for a performance monitor that can be switched on or off and supplies a Flurl HTTP
 * client factory.
 */
using Flurl.Http.Configuration;

namespace Network.Services.PerformanceMonitorService
{
    public interface IPerformanceMonitorService
    {
        bool IsEnabled { get; set; }
        void Initialize();
        IHttpClientFactory PerformanceHttpClient();
    }
}
