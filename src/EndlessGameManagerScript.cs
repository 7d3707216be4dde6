/*
 * Runs the endless mode's game state: a startup countdown that holds the player frozen, the pause,
 * resume and reload keys, checkpoint scoring, and the game-over and level-passed endings. runGame
 * and gameOver together decide what Space does. The endless manager reads countdownPhase to know
 * when to start its clock. Awake sets the mode to 1 before any Start runs, so scripts that branch
 * on GlobalScript.currentGameMode at startup see the endless mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndlessGameManagerScript : MonoBehaviour
{
    Scene scene;
    PlayerControllerScript playerControllerScript;
    CameraControllerScript cameraControllerScript;
    SoundsManagerScript soundsManagerScript;
    LevelScoreManagerScript levelScoreManagerScript;

    ItemWeightandValueScript itemWeightandValueScript;

    GameObject[] itemObjects;

    Rigidbody2D playerRB;

    public bool runGame = true;

    public GameObject TryPanel;
    public GameObject GameOverPanel;
    public GameObject countdownPanel;
    public GameObject pausePanel;
    public GameObject pauseButton;

    public GameObject MaxWeightWarningText;
    public GameObject MaxWeightReached;
    public bool countdownPhase = true;

    public PhysicsMaterial2D slipperyPhysMat;
    public PhysicsMaterial2D stickyPhysMat;
    
    public bool gameOver;
    public int stackCount;
    public int playerScore;
    public int ShowScore;
    public Text ScoreDisplay;
    public Text Showscore;
    public Color transparentColor;
    public Text countdownTimerText;

    /// <summary>
    /// Starts just under 4 so the truncated display reads 3, 2, 1 and then 0, each for about a
    /// second, before the value drops below zero.
    /// </summary>
    float countdownTimer = 3.9f;

    public int finalScore;
    void Awake()
    {
        GlobalScript.currentGameMode = 1;
    }
    void Start()
    {
        scene = SceneManager.GetActiveScene();

        playerControllerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControllerScript>();
        cameraControllerScript = GameObject.Find("CameraController").GetComponent<CameraControllerScript>();

        levelScoreManagerScript = GameObject.Find("LevelScoreManager").GetComponent<LevelScoreManagerScript>();

        playerRB = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();

        countdownPhase = true;
        gameOver = false;

        // The player is held in place until Countdown releases position.
        playerRB.constraints = RigidbodyConstraints2D.FreezeRotation| RigidbodyConstraints2D.FreezePosition;

        Time.timeScale = 1f;
        soundsManagerScript = GameObject.Find("SoundsManager").GetComponent<SoundsManagerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        MiscControls();
        Countdown();
    }

    /// <summary>
    /// Called by a checkpoint trigger with the number of items it counted. The score is a sum of
    /// those counts, so 4 points plus 3 items gives 7, and both score labels show it.
    /// </summary>
    public void CheckpointPassed(int checkpointScore)
    {
            playerScore += checkpointScore;
            ScoreDisplay.text = playerScore.ToString();
            Showscore.text = playerScore.ToString();
        
        // stackCount restarts from zero at each checkpoint.
        stackCount = 0;
       
    }

    /// <summary>
    /// When isGameOver is true, the run ends: the panel shows, the sound plays, the player is
    /// frozen and every life icon is emptied. didPlayerDie then unfreezes the body, sends it down
    /// at 5 units per second and stops the camera from following. When isGameOver is false, play
    /// reopens and time scale returns to 1.
    /// </summary>
    public void GameOver(bool isGameOver, bool didPlayerDie)
    {
        if (isGameOver == true)
        {
            GameOverPanel.SetActive(true);
            runGame = false;

            gameOver = true;

            playGameOverSound();
            Showscore.text = playerScore.ToString();
            playerRB.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            playerControllerScript.lives = 0;

            for (int i = 0; i < playerControllerScript.Life.Length; i++)
            {
                playerControllerScript.Life[i].sprite = playerControllerScript.emptyLife;
            }


            if (didPlayerDie)
            {
                playerRB.constraints = RigidbodyConstraints2D.None;
                playerRB.velocity = new Vector2(0, -5);
                cameraControllerScript.cameraTrackPlayer = false;
            }
        }
        else
        {
            runGame = true;
            gameOver = false;

            Time.timeScale = 1f;
        }
    }

    public void playGameOverSound()
    {
        soundsManagerScript.PlaySound("gameover");
    }

    public void LevelPassed()
    {
        levelScoreManagerScript.EvaluateScore();

        gameOver = true;
        runGame = false;
        playerRB.constraints = RigidbodyConstraints2D.FreezeAll;
    }

    public void PauseGame()
    {
        pauseButton.SetActive(false);
        pausePanel.SetActive(true);
        // Time scale 0 makes deltaTime 0, which stops physics and the deltaTime-based timers such
        // as the countdown and the endless clock. Update still runs, so Space can resume.
        Time.timeScale = 0f;

        

        runGame = false;
    }
    public void ResumeGame()
    {
        pauseButton.SetActive(true);
        pausePanel.SetActive(false);
        Time.timeScale = 1f;
        
        runGame = true;
    }
    void MiscControls()
    {
        // Space toggles between pause and resume, keyed on runGame; after game over or a passed
        // level it no longer resumes.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (runGame)
            {
                PauseGame();
            }
            else if (!runGame && !gameOver)
            {
                ResumeGame();
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            // ResumeGame first restores time scale 1 and the pause UI, then the scene whose name
            // was captured in Start loads again.
            ResumeGame();
            ReloadScene();
        }
    }
    public void ReloadScene()
    {
        SceneManager.LoadScene(scene.name);
    }

    void Countdown()
    {
        if (countdownPhase)
        {
            // Counts down in scaled seconds. With a deltaTime of 0.5, 3.9 becomes 3.4 and the
            // display still shows 3.
            countdownTimer -= 1 * Time.deltaTime;
            countdownTimerText.text = ((int)countdownTimer).ToString();

            if (countdownTimer < 0)
            {
                countdownPhase = false;
                countdownPanel.SetActive(false);
                // The net result is FreezeRotation alone, so after the countdown the player can
                // move but not spin.
                playerRB.constraints = RigidbodyConstraints2D.None;
                playerRB.constraints = RigidbodyConstraints2D.FreezeRotation;
            }
        }
    }
}
