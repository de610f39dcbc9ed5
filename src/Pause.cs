/*
 * Freezes game time, then resumes it at a speed based on the Score level.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    

    private Score score; 

    void Start()
    {
        score = GetComponent<Score>();
    }

    public void pause()
    {
        Time.timeScale = 0f;
    }

    public void unPause()
    {
        // For example, level 3 resumes at 1.75.
        Time.timeScale = 1f + score.Level * 0.25f;
    }
}
