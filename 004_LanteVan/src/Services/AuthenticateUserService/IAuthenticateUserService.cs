/*
 * Contract for connecting and disconnecting the user and for checking certification state. It
 * holds the current EspaceRecruteur and raises events when a connection succeeds and on
 * disconnection.
 */
using Network.Facades.EX007.Models;
using System;
using System.Threading.Tasks;

namespace LanteVan.Services.AuthenticateUserService
{
    public interface IAuthenticateUserService
    {
        CertifiedState CertifiedState { get; set; }
        event Action OnConnectionSucceeded;
        event Action OnDisconnected;
        EspaceRecruteur EspaceRecruteur { get; set; }

        Task<bool> ConnectAndCheckCertified();
        Task CheckCertifiedState(bool displayPopUps);
        Task GetEspaceRecruteur();
        Task Disconnect();
    }
}
