/*
 * Hides a loading overlay at start and shows it just before loading build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainMenu : MonoBehaviour
{
    public GameObject LoadingMenu;

    void Start()
    {
        LoadingMenu.SetActive(false);
    }

    public void MainMenuLoad()
    {
        LoadingMenu.SetActive(true);
        SceneManager.LoadScene(1);
    }
}
