/*
 * Contract with a single Initialize call for the version update service.
 */
namespace Utilities.Services.VersionUpdateService
{
    public interface IVersionUpdateService
    {
        void Initialize();
    }
}
