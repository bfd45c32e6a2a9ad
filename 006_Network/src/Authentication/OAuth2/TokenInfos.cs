/*
 * Holds one token's type, its value and the moment it expires, all as settable properties.
 */
using System;
using Network.Enumerations;

namespace Network.Authentication.OAuth2
{
    public class TokenInfos
    {
        public TokenType TokenType { get; set; }
        public DateTime ExpirationDateTime { get; set; }
        public string TokenValue { get; set; }
    }
}
