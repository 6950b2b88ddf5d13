/*
 * Sets up Firebase Cloud Messaging once the SDK's dependencies check out, then subscribes the
 * device to topics, stores the registration token and logs incoming messages. Start runs the
 * asynchronous dependency check, and only when it reports Available does InitializeFirebase attach
 * the message and token handlers and subscribe to the two default topics. Topics can be added
 * later through the static SubscribeTopic or through JSON commands passed to OnSdkMessage. A
 * static overload hands token details to an Android Java class.
 */
using Firebase;
using Firebase.Messaging;
using System;
using UnityEngine;

public class CloudMessageReceiver : SingletonBehaviour<CloudMessageReceiver> {
    // The Unity Messages type and data format
    public class UnityDataMessage {
        public string type;
        public string[] data;

        public UnityDataMessage(string type, string[] data) {
            this.type = type;
            this.data = data;
        }
    }

    private static string fullClassName = "com.synotro.android.Synotro";
    private static string actionClassName = "com.synotro.android.NotificationData";

    /// <summary>
    /// Stays UnavailableOther until the dependency check finishes.
    /// </summary>
    private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

    // Use this for initialization
    new void Start() {
        // Start is hidden with new, so the base singleton's Start has to be called by hand.
        base.Start();
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            dependencyStatus = task.Result;
            // Any status other than Available leaves the messaging handlers unattached and only
            // logs the status.
            if (dependencyStatus == DependencyStatus.Available) {
                InitializeFirebase();
            } else {
                Debug.LogError(
                 "Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });
    }

    private void InitializeFirebase() {
        FirebaseMessaging.MessageReceived += OnMessageReceived;
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.Subscribe("op-all");
        FirebaseMessaging.Subscribe("sushi-all");
        Debug.Log("Firebase Messaging Initialized");
    }

    public static void SubscribeTopic(String topic) {
        // Null or empty topics are dropped, and subscribe failures are swallowed so callers never
        // see an exception.
        if (string.IsNullOrEmpty(topic)) {
            return;
        }
        try {
            FirebaseMessaging.Subscribe(topic);
        }
        catch (Exception) {
        }
    }

    // Called when a new message is received.
    public virtual void OnMessageReceived(object sender, MessageReceivedEventArgs e) {
        Debug.Log("Received a new message: " + e.Message.Data.Count);
    }

    // Called when registration token is received.
    public virtual void OnTokenReceived(object sender, TokenReceivedEventArgs token) {
        Debug.Log("Received Registration Token");
        // An empty token is not stored, so a token saved earlier is kept.
        if (token != null && !string.IsNullOrEmpty(token.Token)) {
            PlayerPrefs.SetString("fcm_token", token.Token);
        }
        String sender_id = FirebaseApp.DefaultInstance.Options.MessageSenderId;
    }

    // Called when Unity send message to Firebase SDK
    public void OnSdkMessage(string message) {
        UnityDataMessage unityMessage = JsonUtility.FromJson<UnityDataMessage>(message);
        // For example {"type":"subscribe_topic","data":["news","sale"]} subscribes to news and
        // sale; a null data array does nothing.
        if ("subscribe_topic".Equals(unityMessage.type) && unityMessage.data != null) {
            for (int i = 0; i < unityMessage.data.Length; i++) {
                FirebaseMessaging.Subscribe(unityMessage.data[i]);
            }
        }
        if ("unsubscribe_topic".Equals(unityMessage.type) && unityMessage.data != null) {
            for (int i = 0; i < unityMessage.data.Length; i++) {
                FirebaseMessaging.Unsubscribe(unityMessage.data[i]);
            }
        }
    }

    /// <summary>
    /// Forwards the three values to the static OnTokenReceived method of the Java class named by
    /// fullClassName; any exception is only written to the console.
    /// </summary>
    public static void OnTokenReceived(string firebaseInstanceId, string senderId, string token) {
        try {
            AndroidJavaClass javaClassInstance = new AndroidJavaClass(fullClassName);
            if (javaClassInstance != null) {
                javaClassInstance.CallStatic("OnTokenReceived", firebaseInstanceId, senderId, token);
            }
        }
        catch (Exception e) {
            Console.WriteLine(e);
        }
    }
}
