/*
 * Exception for a token of a given TokenType that cannot be found; each constructor builds a
 * French message naming the type, optionally followed by caller text and an inner exception.
 */
using Network.Enumerations;
using System;

namespace Network.Exceptions
{
    class TokenNotAvailableException : Exception
    {
        public TokenNotAvailableException( TokenType type )
            : base( "Le token de type '" + type.ToString() + "' est introuvable : " )
        { }

        public TokenNotAvailableException( string message, TokenType type )
            : base( "Le token de type '" + type.ToString() + "' est introuvable : " + message)
        { }

        public TokenNotAvailableException(string message, TokenType type, Exception inner)
            : base("Le token de type '" + type.ToString() + "' est introuvable : " + message, inner)
        { }
    }
}
