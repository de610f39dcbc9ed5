/*
 * Starts a login through GameServices at start and moves to scene 1 when the login reports back. A
 * Continue button appears after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Login : MonoBehaviour
{

    public GameObject Continue;
    public GameObject LoadingText;
    void Start()
    {
        Continue.SetActive(false);
        StartCoroutine(ButtonCouroutine());
        GameServices.Instance.LogIn(LoginComplete);
    }

    void LoginComplete(bool success)
    {
        // Both outcomes load the same scene, so a failed login still proceeds.
        if (success) SceneManager.LoadScene(1);
        else
        {
            SceneManager.LoadScene(1);
        }
    }
    IEnumerator ButtonCouroutine()
    {
        yield return new WaitForSeconds(1f);
        Continue.SetActive(true);
        LoadingText.SetActive(false);
    }

    public void ContinueButton()
    {
        Continue.SetActive(false);
        LoadingText.SetActive(true);
        SceneManager.LoadScene(1);
    }
}
