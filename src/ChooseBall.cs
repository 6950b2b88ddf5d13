/*
 * Menu that either closes itself or stores the picked ball id in the "BallType" preference.
 */
using UnityEngine;

public class ChooseBall : SimpleMenu<ChooseBall>
{
    public void BackMainMenu()
    {
        Close();
    }

    public void SelectBall(int IdBall)
    {
        PlayerPrefs.SetInt("BallType", IdBall);
    }
}
