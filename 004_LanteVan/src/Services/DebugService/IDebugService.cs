/*
 * Exposes a settable, mutable list of NetworkCall records for debugging.
 */
using System.Collections.Generic;

namespace LanteVan.Services.DebugService
{
    public interface IDebugService
    {
        List<NetworkCall> NetworkCallsList { get; set; }
    }
}
