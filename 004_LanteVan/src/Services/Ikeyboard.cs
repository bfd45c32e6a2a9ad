/*
 * Abstraction with a single method that hides the on-screen keyboard.
 */
namespace LanteVan.Services
{
    public interface IKeyBoard
    {
        void HideKeyboard();
    }
}
