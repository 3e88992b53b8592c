/*
 * Menu button handler that shows the game and in-game UI, starts play, then hides the main menu.
 */
using UnityEngine;

namespace SpaceInvaders {
public class MainMenuButton : MonoBehaviour
{
    public void PressButton()
    {
        GameManager.instance.gameContainer.SetActive(true);
        GameManager.instance.inGameUI.SetActive(true);
        GameManager.instance.StartPlay();
        GameManager.instance.mainMenuPanel.SetActive(false);
    }
}

}
