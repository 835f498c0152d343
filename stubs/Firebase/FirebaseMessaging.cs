// Stand-in for Firebase Cloud Messaging (the SDK is not available here): the token event, raised when a host or test delivers a token.
using System;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token) { Token = token; }
        public string Token { get; private set; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        // Raises TokenReceived now, on the caller's thread, for the handlers subscribed so far.
        public static void DeliverToken(string token)
        {
            EventHandler<TokenReceivedEventArgs> h = TokenReceived;
            if (h != null) h(null, new TokenReceivedEventArgs(token));
        }
    }
}
