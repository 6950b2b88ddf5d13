/*
 * Settings menu that is opened and closed through its static Show and Hide.
 */
using UnityEngine;


public class SettingMenu : Menu<SettingMenu>
{
    private void Start()
    {  
      
    }
    public static void Show()
    {
        Open();
    }

    public static void Hide()
    {
        Close();
    }
}
