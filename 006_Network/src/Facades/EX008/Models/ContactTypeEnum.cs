/*
 * Enumerates four contact kinds, explicitly numbered zero through three.
 */
namespace Network.Facades.EX008.Models
{
    public enum ContactTypeEnum
    {
        TEXT = 0,
        MAIL = 1,
        TEL = 2,
        URL = 3,
    }
}
