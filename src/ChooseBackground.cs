/*
 * Menu screen whose actions either close it or save the chosen background id under the
 * "BackgroundType" preference.
 */
using UnityEngine;

public class ChooseBackground : SimpleMenu<ChooseBackground>
{
    public void BackMainMenu()
    {
        Close();
    }

    public void SelectBackground(int IdBackground)
    {
        PlayerPrefs.SetInt("BackgroundType", IdBackground);
    }

}
