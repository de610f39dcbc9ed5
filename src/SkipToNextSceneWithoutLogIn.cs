/*
 * After a one-second coroutine wait, loads the scene at build index 1.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;

public class SkipToNextSceneWithoutLogIn : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LoadNewScene());
    }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(1);

        SceneManager.LoadScene(1);
    }

}
