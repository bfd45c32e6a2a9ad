namespace Utilities.Services.CookiesService
{
    /// <summary>
    /// Service de cookies, implémenté par chaque plateforme (DependencyService).
    /// </summary>
    public interface ICookiesService
    {
        void ClearAllCookies();
    }
}
