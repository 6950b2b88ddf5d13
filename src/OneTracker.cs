/*
 * Keeps one persistent analytics object that reports screen changes and custom events to Firebase
 * Analytics. Instance finds an existing tracker or creates one on a new GameObject. Awake keeps
 * the first copy across scene loads and destroys later ones, and the surviving copy logs each
 * newly loaded scene name as the current screen. Event and property names have their spaces turned
 * into underscores first, and Firebase errors are logged instead of thrown.
 */
using System;
using System.Text.RegularExpressions;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OneTracker : MonoBehaviour
{
    private static OneTracker instance;
    private string sceneName = string.Empty;

    public static OneTracker Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<OneTracker>();
                if (instance == null)
                {
                    // With no tracker in the scene one is created; AddComponent runs Awake, which
                    // registers it as the instance.
                    GameObject managerObject = new GameObject("FireBaseManager");
                    instance = managerObject.AddComponent<OneTracker>();
                }
            }
            return instance;
        }
    }

    void Awake()
    {
        InitSingleton();
        // A copy that destroyed itself as a duplicate tracks no scenes.
        if (instance != this)
        {
            return;
        }
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // sceneName starts empty, so the first loaded scene is reported, and loading the same
            // scene again is not reported twice.
            if (!sceneName.Equals(Application.loadedLevelName))
            {
                sceneName = Application.loadedLevelName;
                TrackingScreen(sceneName);
            }
        };
    }

    private void InitSingleton()
    {
        // Another live instance makes this copy a duplicate, and its whole GameObject is destroyed
        // at once.
        if (instance != null && instance.GetInstanceID() != GetInstanceID())
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            // DontDestroyOnLoad keeps the tracker, and its scene handler, alive across scene
            // loads.
            DontDestroyOnLoad(gameObject);
        }
    }

    public void TrackingScreen(string name)
    {
        // The second argument is a fixed screen class name reported with every screen.
        FirebaseAnalytics.SetCurrentScreen(name, "com.unity3d.player.UnityPlayer");
        Debug.Log("TrackingSceen " + name);
    }

    public void SetUserProperty(string name, string property)
    {
        try
        {
            // For example "best score" becomes "best_score"; only the space character is replaced,
            // not tabs.
            name = Regex.Replace(name, "[ ]", "_");
            FirebaseAnalytics.SetUserProperty(name, property);
            Debug.Log(string.Format("SetUserProperty '{0}' = {1}", name, property));
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }

    public void TriggerEvent(string name)
    {
        try
        {
            name = Regex.Replace(name, "[ ]", "_");
            FirebaseAnalytics.LogEvent(name);
            Debug.Log("TriggerEvent " + name);
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }

    public void TriggerEvent(string name, string parameterName, float amount)
    {
        try
        {
            name = Regex.Replace(name, "[ ]", "_");
            // The numeric overloads log nothing on success.
            FirebaseAnalytics.LogEvent(name, parameterName, amount);
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }

    public void TriggerEvent(string name, string parameterName, int amount)
    {
        try
        {
            name = Regex.Replace(name, "[ ]", "_");
            FirebaseAnalytics.LogEvent(name, parameterName, amount);
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }

    public void TriggerEvent(string name, string parameterName, string text)
    {
        try
        {
            name = Regex.Replace(name, "[ ]", "_");
            FirebaseAnalytics.LogEvent(name, parameterName, text);
            Debug.Log("TriggerEvent " + name);
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }

    public void TriggerEvent(string name, Parameter[] parameters)
    {
        try
        {
            name = Regex.Replace(name, "[ ]", "_");
            FirebaseAnalytics.LogEvent(name, parameters);
            Debug.Log("TriggerEvent " + name);
        }
        catch (Exception ex)
        {
            Debug.Log("Firebase error: " + ex.Message);
        }
    }
}
