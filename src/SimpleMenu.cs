/// <summary>
/// Exposes the inherited Open and Close publicly as Show and Hide.
/// </summary>
public abstract class SimpleMenu<T> : Menu<T> where T : SimpleMenu<T>
{
    protected SimpleMenu()
    {
    }

    // Open and Close like dialogs
    public static void Show()
    {
        Open();
    }
    public static void Hide()
    {
        Close();
    }
}
