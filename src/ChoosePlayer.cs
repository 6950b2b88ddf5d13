/*
 * Menu that either closes itself or stores the picked player id in the "PlayerType" preference.
 */
using UnityEngine;

public class ChoosePlayer : SimpleMenu<ChoosePlayer>
{
    public void BackMainMenu()
    {
        Close();
    }

    public void SelectPlayer(int IdPlayer)
    {
        PlayerPrefs.SetInt("PlayerType", IdPlayer);
    }
}
