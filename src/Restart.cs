/*
 * Reloads the active scene asynchronously by its build index, which restarts play.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Restart : MonoBehaviour
{
    public void RestartGame()
    {
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);   
    } 
}
