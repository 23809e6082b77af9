/*
 * Main menu. Each difficulty button stores 0, 1 or 2 under the "NanDu" PlayerPrefs key and then
 * loads build index 1. The other buttons toggle the help and context panels, quit the game, or
 * open fixed web pages.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manu : MonoBehaviour
{
    public GameObject howtoplaypanel;
    public GameObject contextpanel;
    public void NromalButtonDown()
    {
        PlayerPrefs.SetInt("NanDu", 0);
        // Loads by index, so the game scene must stay at build index 1.
        SceneManager.LoadScene(1);
    }
    public void HardButtonDown()
    {
        PlayerPrefs.SetInt("NanDu", 1);
        SceneManager.LoadScene(1);
    }

    public void NightMareButtonDown()
    {
        PlayerPrefs.SetInt("NanDu", 2);
        SceneManager.LoadScene(1);
    }
    public void ExitGameButtonDown()
    {
        // Application.Quit does nothing inside the Unity editor.
        Application.Quit();
    }
    public void HowToPlayButtonDown()
    {
        howtoplaypanel.SetActive(true);
    }

    public void HideHowToPlayButtonDown()
    {
        howtoplaypanel.SetActive(false);
    }

    public void ContextButtonDown()
    {
        contextpanel.SetActive(true);
    }
    
    public void HideContextButtonDown()
    {
        contextpanel.SetActive(false);
    }
    /// <summary>
    /// Opens the page in the system's default browser.
    /// </summary>
    public void OpenBili()
    {
        Application.OpenURL("https://space.bilibili.com/1000001");
    }

    public void OpenFaDian()
    {
        Application.OpenURL("https://afdian.net/@examplecreator");
    }
}
