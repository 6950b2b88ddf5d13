/*
 * Exit dialog. Quit closes it and then ends the application. Rate opens this app's store listing,
 * built from Application.identifier, and then closes the dialog.
 */
using UnityEngine;

public class ExitDialog : Dialog<ExitDialog>
{
    public static void Show()
    {
        Open();
    }

    public static void Hide()
    {
        Close();
       
    }

    public void Quit()
    {
        Close();
        Application.Quit();
        
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        Close();
    }
}
