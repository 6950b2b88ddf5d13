using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the menu and dialog prefabs, keeps the open ones in two stacks (dialogs above menus) and
/// sends the back key to the top one. Opens MainMenu on Start.
/// </summary>
public class MenuManager : MonoBehaviour
{
    private static MenuManager mInstance;
    public static MenuManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<MenuManager>();
            }
            return mInstance;
        }
    }

    public MainMenu MainMenuPrefab;
    public ChoosePlayer ChoosePlayerPrefab;
    public ChooseBall ChooseBallPrefab;
    public ChooseBackground ChooseBackgroundPrefab;
    public ChooseStage ChooseStagePrefab;
    public SettingMenu SettingMenuPrefab;
    public ExampleMenu ExampleMenuPrefab;
    public ExampleDialog ExampleDialogPrefab;
    public ExitDialog ExitDialogPrefab;
    public OpenInGameMenu OpenInGameMenuPrefab;
    public GameOverDialog GameOverDialogPrefab;

    private Stack<Menu> MenuStack = new Stack<Menu>();
    private Stack<Dialog> DialogStack = new Stack<Dialog>();

    private void Start()
    {
        MainMenu.Show();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (DialogStack.Count > 0)
            {
                DialogStack.Peek().OnBackPressed();
            }
            else if (MenuStack.Count > 0)
            {
                MenuStack.Peek().OnBackPressed();
            }
        }
    }

    public void CreateInstance<T>() where T : Menu
    {
        Instantiate(GetPrefab<T>(), transform);
    }

    public void CreateDialog<T>() where T : Dialog
    {
        Instantiate(GetPrefab<T>(), transform);
    }

    // The prefab is the inspector field of type T.
    private T GetPrefab<T>() where T : MonoBehaviour
    {
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            T prefab = field.GetValue(this) as T;
            if (prefab != null)
            {
                return prefab;
            }
        }
        Debug.LogError("No prefab for " + typeof(T).Name);
        return null;
    }

    public void OpenMenu(Menu instance)
    {
        if (instance.DisableMenusUnderneath)
        {
            foreach (Menu menu in MenuStack)
            {
                menu.gameObject.SetActive(false);
                menu.OnMenuBecameInvisible();
                // Menus under one that keeps them visible were already hidden.
                if (menu.DisableMenusUnderneath)
                    break;
            }
        }
        MenuStack.Push(instance);
        instance.OnMenuBecameVisible();
    }

    public void CloseMenu(Menu menu)
    {
        if (!CloseTop(MenuStack, menu, menu.DestroyWhenClosed))
            return;

        // Shows the menus under it again, down to the first one that hides those below.
        foreach (Menu under in MenuStack)
        {
            under.gameObject.SetActive(true);
            under.OnMenuBecameVisible();
            if (under.DisableMenusUnderneath)
                break;
        }
    }

    public void OpenDialog(Dialog instance)
    {
        DialogStack.Push(instance);
        instance.OnDialogBecameVisible();
    }

    public void CloseDialog(Dialog dialog)
    {
        CloseTop(DialogStack, dialog, dialog.DestroyWhenClosed);
    }

    // Takes the top of a stack off, then destroys or hides it; only the top one can close.
    private bool CloseTop<T>(Stack<T> stack, T top, bool destroy) where T : MonoBehaviour
    {
        if (stack.Count == 0 || stack.Peek() != top)
        {
            Debug.LogError(top.GetType().Name + " cannot be closed because it is not on top");
            return false;
        }
        stack.Pop();
        if (destroy)
            Destroy(top.gameObject);
        else
            top.gameObject.SetActive(false);
        return true;
    }
}
