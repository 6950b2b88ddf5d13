using UnityEngine;

/// <summary>
/// Self-referencing generic, so each concrete dialog type gets its own static Instance typed as
/// itself.
/// </summary>
public abstract class Dialog<T> : Dialog where T : Dialog<T>
{
    // Available to external code
    public static T Instance { get; private set; }

    protected Dialog() { }

    //--------------------------------------

    // You can optionally override in extended classes
    // Always call base.Awake();
    protected virtual void Awake()
    {
        // Registers this object as the single instance; a later Awake of the same type replaces
        // it.
        Instance = (T)this;
    }

    //--------------------------------------

    // You can override in extended classes
    // Always call base.OnDestroy();
    protected virtual void OnDestroy()
    {
        Instance = null;
    }

    //--------------------------------------

    // You can use these methods to open and close the menu

    protected static void Open()
    {
        // OpenDialog below is passed Instance, so creating the dialog must set Instance through
        // Awake before that line runs.
        if (Instance == null)
            MenuManager.Instance.CreateDialog<T>();
        else
            Instance.gameObject.SetActive(true);

        MenuManager.Instance.OpenDialog(Instance);
    }

    protected static void Close()
    {
        // Closing when no instance exists does nothing.
        if (Instance == null)
            return;

        MenuManager.Instance.CloseDialog(Instance);
    }

    //--------------------------------------

    // This methods is called when user press back key in your custom dialog
    // Implemented because of "Dialog" is MonoBehaviour, so it can be abstract.

    public override void OnBackPressed()
    {
        // Non-cancelable dialogs ignore the back key and must be closed from code.
        if (!Cancelable)
            return;

        Close();
    }

    //--------------------------------------

    // This methods is called when dialog is opened and ready to receive inputs.

    public override void OnDialogBecameVisible() { }
}

public abstract class Dialog : MonoBehaviour
{
    [Tooltip("Destroy the Game Object when dialog is closed (reduces memory usage)")]
    public bool DestroyWhenClosed = true;

    [Tooltip("Cancelable dialog when press back key")]
    public bool Cancelable = true;

    // This methods is called when dialog is opened and ready to receive inputs.
    public abstract void OnDialogBecameVisible();

    // This methods is called when user press back key in your custom dialog
    // Implemented because of "Dialog" is MonoBehaviour, so it can be abstract.
    public abstract void OnBackPressed();
}
