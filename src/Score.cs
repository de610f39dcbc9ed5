/*
 * Holds the round's score, level, lives, bonus multiplier and three power-ups, and writes every
 * change into its TMP text fields. CountScore, IncreaseScore and IncreaseLevel advance the score,
 * multiplier and level, DecreaseHealth takes a life, and the Activate methods spend laser or
 * auto-play charges. Level-ups, pause, the fast button and the clock booster all set
 * Time.timeScale, and they share LevelSpeed as the speed to return to. Booster stock is kept in
 * PlayerPrefs as totals and copied into per-session counts by SetBoosterNR. Spending or refunding
 * a booster writes the total straight back.
 */
using TMPro;
using UnityEngine;

public class Score : MonoBehaviour
{
    public int Level = 1;
    //Level 1 => 10
    public int PointToLevel = 10;
    /// <summary>
    /// Time scale for the current level. Pausing, the fast button and the clock booster all go back
    /// to this value.
    /// </summary>
    public float LevelSpeed = 1f;

    public int CurrentScore; 

    public TMP_Text LevelText;
    public TMP_Text PointToLevelText; 
    public TMP_Text ScoreText;
    /// <summary>
    /// Counts toward the next multiplier step and wraps to 0 on every third IncreaseScore.
    /// </summary>
    public int Bonus;
    public TMP_Text BonusText;
    /// <summary>
    /// Multiplies every score gain and stays between 1 and 20.
    /// </summary>
    public int BonusMultiplier = 1;
    /// <summary>
    /// Starts at 3. Live1 to Live3 are the icons that get hidden as each life is lost.
    /// </summary>
    public int Lives = 3;
    public GameObject Live1;
    public GameObject Live2;
    public GameObject Live3;
    public TMP_Text FinalScore; 

    public bool Paused;
    public GameObject GameOver;
    public GameObject PauseImage;

    /// <summary>
    /// Per-session booster counts. AutoPlayPoints and LazerPoint are the charges left in a running
    /// auto-play or laser, and each is set to 5 when that run starts.
    /// </summary>
    public int ClockBoost;
    public int AutoPlayBoost;
    public int AutoPlayPoints;
    public int LazerBoost;
    public int LazerPoint;

    public TMP_Text ClockBoostText;
    public TMP_Text AutoPlayBoostText;
    public TMP_Text AutoPlayPointsText;
    public TMP_Text LazerBoostText;
    public TMP_Text LazerPointText;
    public GameObject LazerBeam;
    public GameObject AutoPlayScan;
    public GameObject SpeedButton;

    public int TotalBalls;

    public AudioSource PowerUpActivate;

    /// <summary>
    /// Stored stock, kept in step with PlayerPrefs keys of the same names.
    /// </summary>
    public int ClockBoostTotal;
    public int AutoPlayBoostTotal;
    public int LazerBoostTotal;



    // Use this for initialization
    void Start ()
    {

        Application.targetFrameRate = 60;

        // Time.timeScale survives a scene reload, so this clears a 0 left by game over or pause
        // when the round restarts.
        Time.timeScale = 1f;

        // Every round starts from these values, whatever was set in the inspector.
        CurrentScore = 0;
        Level = 1;
        PointToLevel = 10;
        LevelSpeed = 1f;
        Bonus = 0;
        BonusMultiplier = 1;
        Lives = 3;
        LazerPoint = 0;
        AutoPlayPoints = 0;
        TotalBalls = 0;




        BonusText.text = BonusMultiplier.ToString();
        ScoreText.text = CurrentScore.ToString();
        LevelText.text = Level.ToString();
        PointToLevelText.text = PointToLevel.ToString(); 
        Paused = false;
        PauseImage.SetActive(false);
        GameOver.SetActive(false);
        LazerBeam.SetActive(false);
        AutoPlayScan.SetActive(false);


        SetBoosterNR();

    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first run reads no stock. A session
    /// count is only overwritten when its stored total is at least 1; otherwise it keeps its
    /// current value.
    /// </summary>
    public void SetBoosterNR()
    {
        ClockBoostTotal = PlayerPrefs.GetInt("ClockBoostTotal");
        LazerBoostTotal = PlayerPrefs.GetInt("LazerBoostTotal");
        AutoPlayBoostTotal = PlayerPrefs.GetInt("AutoPlayBoostTotal");

        if (ClockBoostTotal >= 1)
        {
            ClockBoost = ClockBoostTotal;
        }

        if (AutoPlayBoostTotal >= 1)
        {
            AutoPlayBoost = AutoPlayBoostTotal;
        }

        if (LazerBoostTotal >= 1)
        {
            LazerBoost = LazerBoostTotal;
        }




        ClockBoostText.text = ClockBoost.ToString();
        AutoPlayBoostText.text = AutoPlayBoost.ToString();
        AutoPlayPointsText.text = AutoPlayPoints.ToString();
        LazerBoostText.text = LazerBoost.ToString();
        LazerPointText.text = LazerPoint.ToString();
    }

    public void TotalBallsCount()
    {
        TotalBalls = TotalBalls + 1;    
    }

    /// <summary>
    /// Spends one clock charge to bring the speed back to 1. It only acts while timeScale is at
    /// least 1.3, so nothing is spent at base speed or while paused (0). Holding the fast button
    /// (3.7) also passes the check.
    /// </summary>
    public void ClockBooster()
    {
    
        if (Time.timeScale >= 1.3f)
        {
            if (ClockBoost >= 1)
            {
                ClockBoost = ClockBoost - 1;
                ClockBoostTotal = ClockBoostTotal - 1;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostTotal);
                ClockBoostText.text = ClockBoost.ToString();
                // LevelSpeed is lowered too, so the next level-up adds 0.3 to 1 rather than to the
                // old speed. For example, a clock boost at 2.2 followed by a level-up gives about
                // 1.3.
                LevelSpeed = 1f;
                Time.timeScale = LevelSpeed;
                PowerUpActivate.Play();
            }
           
        }
    }

    /// <summary>
    /// Starts a five-charge laser run only when neither a laser nor an auto-play run is active, so
    /// the two never overlap. One charge is taken from the stored total at once.
    /// </summary>
    public void LazerBooster()
    {

        if (AutoPlayPoints <= 0 && LazerPoint <= 0)
        {
            if (LazerBoost >= 1)
            {
                LazerBoost = LazerBoost - 1;
                LazerBoostTotal = LazerBoostTotal - 1;
                LazerPoint = 5;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostTotal);
                LazerBoostText.text = LazerBoost.ToString();
                LazerPointText.text = LazerPoint.ToString();
                LazerBeam.SetActive(true);
                PowerUpActivate.Play();
            }
        }
    }

    /// <summary>
    /// Uses one laser charge and awards twice the multiplier. At multiplier 4 that is 8 points per
    /// charge, or 40 over a full run of five. The beam hides when charges reach 0. Callers must
    /// ensure LazerPoint is above 0, as nothing here checks it.
    /// </summary>
    public void LazerBoosterActivate()
    {
        LazerPoint = LazerPoint - 1;
        LazerPointText.text = LazerPoint.ToString();

        CurrentScore = CurrentScore + (BonusMultiplier * 2);
        ScoreText.text = CurrentScore.ToString();
        if (LazerPoint <= 0)
        {
            LazerBeam.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same gate as LazerBooster: it runs only when no laser or auto-play charges remain,
    /// and trades one stored auto-play charge for five activations.
    /// </summary>
    public void AutoPlay()
    {
        if (LazerPoint <= 0 && AutoPlayPoints <= 0)
        {
            if (AutoPlayBoost >= 1)
            {
                AutoPlayBoost = AutoPlayBoost - 1;
                AutoPlayBoostTotal = AutoPlayBoostTotal - 1;
                AutoPlayPoints = 5;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostTotal);
                AutoPlayBoostText.text = AutoPlayBoost.ToString();
                AutoPlayPointsText.text = AutoPlayPoints.ToString();
                AutoPlayScan.SetActive(true);
                PowerUpActivate.Play();
            }
        }
    }

    /// <summary>
    /// Works like LazerBoosterActivate: one charge, twice the multiplier in points, and the scan
    /// hides at 0.
    /// </summary>
    public void AutoPlayBoosterActivate()
    {
        AutoPlayPoints = AutoPlayPoints - 1;
        AutoPlayPointsText.text = AutoPlayPoints.ToString();
        CurrentScore = CurrentScore + (BonusMultiplier * 2);
        ScoreText.text = CurrentScore.ToString();
        if (AutoPlayPoints <= 0)
        {
            AutoPlayScan.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles pause. Both ifs read Paused after the flip and neither changes it, so exactly one
    /// runs. Pausing hides the speed button. Resuming sets LevelSpeed, not whatever speed was in
    /// effect before the pause.
    /// </summary>
    public void pause()
    {
        Paused = !Paused;

        if (Paused)
        {
            PauseImage.SetActive(true);
            SpeedButton.SetActive(false);
            Time.timeScale = 0f;
        }

        if (!Paused)
        {
            PauseImage.SetActive(false);
            SpeedButton.SetActive(true);
            Time.timeScale = LevelSpeed;
        }
    }


    /// <summary>
    /// 3.7 matches the LevelSpeed cap in CurrentLevel. Releasing the button returns to LevelSpeed.
    /// </summary>
    public void FastSpeedPointerDown()
    {
        Time.timeScale = 3.7f;
    }

    public void FastSpeedPointerUp()
    {
        Time.timeScale = LevelSpeed;
    }

    /// <summary>
    /// Adds the multiplier once, so 1 point at multiplier 1 and 20 at the cap.
    /// </summary>
    public void CountScore()
    {
        CurrentScore = CurrentScore + (BonusMultiplier * 1);
        ScoreText.text = CurrentScore.ToString();
    }

    /// <summary>
    /// Every third call raises the multiplier by one. Starting from 1, nine calls reach 4 and 57
    /// calls reach the cap of 20.
    /// </summary>
    public void IncreaseScore()
    {
        Bonus++;
        if(Bonus >= 3)
        {
            Bonus = 0;
            BonusScore();
        }
    }

    /// <summary>
    /// Clamping after the increment keeps it at 20 even when it is called at the cap.
    /// </summary>
    public void BonusScore()
    {
        BonusMultiplier = BonusMultiplier + 1;

        if(BonusMultiplier >= 20)
        {
            BonusMultiplier = 20;
        }

        BonusText.text = BonusMultiplier.ToString();
    }

    /// <summary>
    /// Ten calls make one level: the counter runs from 10 down to 1. On reaching 0 it resets to 10
    /// before the text is written, so the display shows 10, never 0.
    /// </summary>
    public void IncreaseLevel()
    {
        PointToLevel--;
        if (PointToLevel <= 0)
        {
            PointToLevel = 10;
            CurrentLevel();
        }
        PointToLevelText.text = PointToLevel.ToString();
    }

    /// <summary>
    /// Each level adds 0.3 to LevelSpeed, so level 2 runs at about 1.3 and level 10 at about 3.7.
    /// From then on the clamp holds it at 3.7. The new speed is applied at once.
    /// </summary>
    public void CurrentLevel()
    {
        Level++;
        LevelSpeed = LevelSpeed + 0.3f;
        LevelText.text = Level.ToString();

        if(LevelSpeed >= 3.7f)
        {
            LevelSpeed = 3.7f;
        }
        Time.timeScale = LevelSpeed;
    }

    /// <summary>
    /// Drops the multiplier back to 1 and shakes the camera, but only while Lives is at least 2.
    /// </summary>
    public void ResetBonus()
    {
        if(Lives >= 2)
        {
            Bonus = 0;
            BonusMultiplier = 1;
            BonusText.text = BonusMultiplier.ToString();
            EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 4f, .1f, 1f);
        }
        
    }

    /// <summary>
    /// Removes one life. Lives still holds the old value during the three checks, so only the
    /// matching block runs. That block hides the life's icon and cancels any running laser or
    /// auto-play. It returns the whole booster charge to both the session count and the PlayerPrefs
    /// total, even if some of its five charges were already used.
    /// </summary>
    public void DecreaseHealth()
    {
        //Lives - 1
        //Lives = 2
        if (Lives == 3)
        {
            Live3.SetActive(false);

            if (LazerPoint >= 1)
            {
                LazerPoint = 0;
                LazerBoost = LazerBoost + 1;
                LazerBoostTotal = LazerBoostTotal + 1;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostTotal);
                LazerBoostText.text = LazerBoost.ToString();
                LazerBeam.SetActive(false);
            }

            if(AutoPlayPoints >= 1)
            {
                AutoPlayPoints = 0;
                AutoPlayBoost = AutoPlayBoost + 1;
                AutoPlayBoostTotal = AutoPlayBoostTotal + 1;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostTotal);
                AutoPlayBoostText.text = AutoPlayBoost.ToString();
                AutoPlayScan.SetActive(false);
            }
        }

        //Lives - 1 
        //Lives = 1
        if (Lives == 2)
        {
            Live2.SetActive(false);

            if (LazerPoint >= 1)
            {
                LazerPoint = 0;
                LazerBoost = LazerBoost + 1;
                LazerBoostTotal = LazerBoostTotal + 1;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostTotal);
                LazerBoostText.text = LazerBoost.ToString();
                LazerBeam.SetActive(false);
            }

            if (AutoPlayPoints >= 1)
            {
                AutoPlayPoints = 0;
                AutoPlayBoost = AutoPlayBoost + 1;
                AutoPlayBoostTotal = AutoPlayBoostTotal + 1;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostTotal);
                AutoPlayBoostText.text = AutoPlayBoost.ToString();
                AutoPlayScan.SetActive(false);
            }
        }

        //Lives - 1
        //Lives = 0
        if (Lives == 1)
        {
            Live1.SetActive(false);
            if (LazerPoint >= 1)
            {
                LazerPoint = 0;
                LazerBoost = LazerBoost + 1;
                LazerBoostTotal = LazerBoostTotal + 1;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostTotal);
                LazerBoostText.text = LazerBoost.ToString();
                LazerBeam.SetActive(false);
            }

            if (AutoPlayPoints >= 1)
            {
                AutoPlayPoints = 0;
                AutoPlayBoost = AutoPlayBoost + 1;
                AutoPlayBoostTotal = AutoPlayBoostTotal + 1;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostTotal);
                AutoPlayBoostText.text = AutoPlayBoost.ToString();
                AutoPlayScan.SetActive(false);
            }
        }

        

        // Destroying every object tagged Green, Yellow, Red or Blue clears the field on each lost
        // life.
        GameObject[] Green;
        Green = GameObject.FindGameObjectsWithTag("Green"); //Scanning the game for objects with the given tag

        foreach (GameObject green in Green)
        {
            Destroy(green);
        }

        GameObject[] Yellow;
        Yellow = GameObject.FindGameObjectsWithTag("Yellow"); //Scanning the game for objects with the given tag

        foreach (GameObject yellow in Yellow)
        {
            Destroy(yellow);
        }

        GameObject[] Red;
        Red = GameObject.FindGameObjectsWithTag("Red"); //Scanning the game for objects with the given tag

        foreach (GameObject red in Red)
        {
            Destroy(red);
        }

        GameObject[] Blue;
        Blue = GameObject.FindGameObjectsWithTag("Blue"); //Scanning the game for objects with the given tag

        foreach (GameObject blue in Blue)
        {
            Destroy(blue);

            
        }


        Lives = Lives - 1;

        // At 0 lives the game-over panel shows the final score, time freezes at 0, and the score
        // is sent to the HighScore leaderboard with a null last argument.
        if (Lives <= 0)
        {
            
            GameOver.SetActive(true);
            SpeedButton.SetActive(false);
            FinalScore.text = CurrentScore.ToString();

            Time.timeScale = 0f;

            GameServices.Instance.SubmitScore(CurrentScore, LeaderboardNames.HighScore, null);
        }
    }
}
