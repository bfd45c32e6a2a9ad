/*
 * Exception thrown by OAuthConnectAsync when the caller requires authentication and no valid token
 * could be obtained.
 */
using System;

namespace Network.ExtensionMethods
{
    public class NotAuthenticatedException : Exception
    {
        public NotAuthenticatedException() : base()
        {
        }

        public NotAuthenticatedException(string message) : base(message)
        { }
    }
}
