/*
 * Names three token kinds with fixed values: authorization zero, refresh one, access two.
 */
namespace Network.Enumerations
{
    public enum TokenType
    {
        Authorization = 0,
        Refresh = 1,
        Access = 2
    }
}
