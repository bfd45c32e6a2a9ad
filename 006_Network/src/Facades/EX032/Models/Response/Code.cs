/*
 * Bare code with no label, used for the types and units across these models.
 */
namespace Network.Facades.EX032.Models.Response
{
    public class Code
    {
        public string code { get; set; }
    }
}
