/*
 * Dialog opened through the static Show and dismissed through the instance Hide.
 */
using UnityEngine;

public class ExampleDialog : Dialog<ExampleDialog>
{
    public static void Show()
    {
        Open();
    }

    public void Hide()
    {
        Close();
    }
}
