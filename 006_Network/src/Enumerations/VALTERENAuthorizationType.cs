/*
 * Enumerates three authorization types with explicit values zero to two.
 */
namespace Network.Enumerations
{
    public enum VALTERENAuthorizationType
    {
        PEAME = 0,
        PEAMA = 1,
        PEAMU = 2
    }
}
