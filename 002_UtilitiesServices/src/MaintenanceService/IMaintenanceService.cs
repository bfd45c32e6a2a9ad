/*
 * Contract for initializing the maintenance service and refreshing it asynchronously.
 */
using System.Threading.Tasks;

namespace Utilities.Services.MaintenanceService
{
    public interface IMaintenanceService
    {
        void Initialize();
        Task refresh();
    }
}
