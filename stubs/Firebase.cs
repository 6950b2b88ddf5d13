// Stand-in for the Firebase SDK (app, cloud messaging, analytics): messaging keeps the set of
// subscribed topics, hands out a registration token and delivers messages sent to those topics;
// analytics prints what it is given. No Firebase server is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public class AppOptions
    {
        public string MessageSenderId = Environment.GetEnvironmentVariable("FIREBASE_SENDER_ID");
    }

    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
        public AppOptions Options { get; } = new AppOptions();

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            // This always returns Available at once, unlike Firebase, which checks the device's
            // Google Play services and can report them missing or out of date.
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessage
    {
        public IDictionary<string, string> Data;
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; set; }
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; set; }
    }

    public static class FirebaseMessaging
    {
        private static readonly HashSet<string> Topics = new HashSet<string>();
        private static string Token;
        private static EventHandler<TokenReceivedEventArgs> TokenHandlers;

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        // A new handler is handed the registration token at once.
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                TokenHandlers += value;
                // The token is a random GUID made on first use and kept until Clear, whereas the
                // real SDK gets its token from the messaging server.
                value(null, new TokenReceivedEventArgs { Token = Token ?? (Token = Guid.NewGuid().ToString("N")) });
            }
            remove { TokenHandlers -= value; }
        }

        public static void Subscribe(string topic)
        {
            if (Topics.Add(topic))
                Engine.Print("Messaging: subscribed " + topic);
        }

        public static void Unsubscribe(string topic)
        {
            if (Topics.Remove(topic))
                Engine.Print("Messaging: unsubscribed " + topic);
        }

        // The server's side: a message sent to a topic reaches the handlers while it is subscribed.
        public static void Deliver(string topic, IDictionary<string, string> data)
        {
            if (Topics.Contains(topic) && MessageReceived != null)
                MessageReceived(null, new MessageReceivedEventArgs { Message = new FirebaseMessage { Data = data } });
        }

        internal static void Clear()
        {
            Topics.Clear();
            Token = null;
            TokenHandlers = null;
            MessageReceived = null;
        }
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string Text;

        public Parameter(string parameterName, string parameterValue) { Text = parameterName + "=" + parameterValue; }

        public Parameter(string parameterName, long parameterValue) { Text = parameterName + "=" + parameterValue; }

        public Parameter(string parameterName, double parameterValue) { Text = parameterName + "=" + parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass) { Engine.Print("Analytics: screen " + screenName); }

        public static void SetUserProperty(string name, string property) { Engine.Print("Analytics: user property " + name + "=" + property); }

        public static void LogEvent(string name) { LogEvent(name, new Parameter[0]); }

        public static void LogEvent(string name, string parameterName, double parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }

        public static void LogEvent(string name, string parameterName, long parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }

        public static void LogEvent(string name, string parameterName, string parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Engine.Print("Analytics: event " + name + string.Concat(parameters.Select(p => " " + p.Text)));
        }
    }
}
