/*
 * Two certification states; UnCertified, as 0, is the default for unset fields.
 */
namespace LanteVan.Services.AuthenticateUserService
{
    public enum CertifiedState
    {
        UnCertified, Certified
    }
}
