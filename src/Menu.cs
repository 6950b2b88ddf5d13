using UnityEngine;

/// <summary>
/// Every concrete menu must implement the three callbacks below; the flags are set per menu in the
/// inspector.
/// </summary>
public abstract class Menu : MonoBehaviour
{
    [Tooltip("Destroy the Game Object when menu is closed (reduces memory usage)")]
    public bool DestroyWhenClosed = true;
    
    /// <summary>
    /// When false, menus lower in the stack stay active under this one.
    /// </summary>
    [Tooltip("Disable menus that are under this one in the stack")]
    public bool DisableMenusUnderneath = true;

    [Tooltip("Cancelable menu when press back key")]
    public bool Cancelable = true;

    // This methods is called when menu is opened and ready to receive inputs.
    public abstract void OnMenuBecameVisible();

    // This methods is called when menu is becoming hidden but still ready to be visible (not destroyed).
    public abstract void OnMenuBecameInvisible();

    // This methods is called when user press back key in your custom menu
    // Implemented because of "Menu" is MonoBehaviour, so it can be abstract.
    public abstract void OnBackPressed();
}

/// <summary>
/// Self-referencing generic, so each concrete menu type gets its own static Instance typed as
/// itself.
/// </summary>
public abstract class Menu<T> : Menu where T : Menu<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        Instance = null;
    }

    protected static void Open()
    {
        if (Instance == null)
            MenuManager.Instance.CreateInstance<T>();
        else
            Instance.gameObject.SetActive(true);

        MenuManager.Instance.OpenMenu(Instance);
    }

    protected static void Close()
    {
        if (Instance == null)
            return;

        MenuManager.Instance.CloseMenu(Instance);
    }

    public override void OnBackPressed()
    {
        if (!Cancelable)
            return;

        Close();
    }

    public override void OnMenuBecameVisible() { }

    public override void OnMenuBecameInvisible() { }
}
