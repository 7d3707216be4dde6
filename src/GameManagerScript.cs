/*
 * Runs a level in mode 0. A countdown holds the player frozen; after it, each frame refreshes the
 * weight and value texts, greys out and freezes untouched items too heavy for the remaining
 * capacity, and toggles the weight warnings. ItemBottomScript writes stackCount, totalWeight and
 * totalValue, and PlayerControllerScript calls GameOver when lives run out. GameOver and
 * LevelPassed both compute finalScore before LevelScoreManagerScript grades it into crowns.
 * runGame and gameOver together decide whether Space pauses or resumes; R reloads the scene and L
 * clears PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour
{
	public bool runGame = true;
	private Scene scene;
	private PlayerControllerScript playerControllerScript;
	private CameraControllerScript cameraControllerScript;
	private SoundsManagerScript soundsManagerScript;
	private LevelScoreManagerScript levelScoreManagerScript;
	private ItemWeightandValueScript itemWeightandValueScript;
	private GameObject[] itemObjects;
	private Rigidbody2D playerRB;

	public GameObject TryPanel;
	public GameObject GameOverPanel;
	public GameObject countdownPanel;
	public GameObject pausePanel;
	public GameObject pauseButton;
	public GameObject MaxWeightWarningText;
	public GameObject MaxWeightReached;
	public PhysicsMaterial2D slipperyPhysMat;
	public PhysicsMaterial2D stickyPhysMat;
	public bool gameOver;
	/// <summary>
	/// Shown as its truncated integer, so starting at 3.9 shows 3 for 0.9 s, then 2, 1 and 0 for
	/// about a second each before the countdown ends.
	/// </summary>
	private float countdownTimer = 3.9f;
	private bool countdownPhase;
	/// <summary>
	/// Capacity used by CheckStackWeight and by the full-stack message; the warning band in
	/// MaxWeight is fixed at 8 to 11 and does not follow this value.
	/// </summary>
	public int maxWeight = 12;
	public int stackCount;

	//Score
	public int playerScore;
	public int ShowScore;
	public Text ScoreDisplay;
	public Text Showscore;
	public Color transparentColor;

	//Weight
	public Text showWeight;
	public int WeightDisplay;
	public int currentWeightinStack;

	//Value
	public Text showValue;
	public int ValueDisplay;

	//Timer UI
	public Text countdownTimerText;

	public int currentWeightCount;
	public int currentStackValue;
	public int totalWeight;
	public int totalValue;
	public int finalScore;

	void Awake()
	{
		// Set in Awake so that the Start methods of other scripts, which choose a manager by this
		// mode, already see mode 0.
		GlobalScript.currentGameMode = 0;
	}
	// Start is called before the first frame update
	void Start()
	{

		//Referencing
		scene = SceneManager.GetActiveScene();
		playerControllerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControllerScript>();
		cameraControllerScript = GameObject.Find("CameraController").GetComponent<CameraControllerScript>();
		levelScoreManagerScript = GameObject.Find("LevelScoreManager").GetComponent<LevelScoreManagerScript>();

		playerRB = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();

		//UI Variables
		ScoreDisplay.text = playerScore.ToString();
		Showscore.text = playerScore.ToString();

		//Game Over
		countdownPhase = true;
		gameOver = false;
		playerRB.constraints = RigidbodyConstraints2D.FreezeAll;
		// Time.timeScale carries over between scenes, so this restarts time if the scene was
		// loaded while paused.
		Time.timeScale = 1;

		soundsManagerScript = GameObject.Find("SoundsManager").GetComponent<SoundsManagerScript>();

	}

	// Update is called once per frame
	void Update()
	{
		MiscControls();
		Countdown();
		showWeight.text = totalWeight.ToString();
		showValue.text = totalValue.ToString();
		CheckStackWeight();
		MaxWeight();
		DeletePlayerPrefs();

	}



	/// <summary>
	/// Runs every frame and again whenever ItemBottomScript sees an item join or leave the stack.
	/// Only items still tagged UntouchedItem are checked. An item is disabled when its weight
	/// exceeds the remaining capacity: with totalWeight 6 and maxWeight 12 the room is 6, so a
	/// weight-7 item is hidden and frozen while a weight-3 item stays active.
	/// </summary>
	public void CheckStackWeight()
	{
		itemObjects = GameObject.FindGameObjectsWithTag("UntouchedItem");



		foreach (GameObject itemObject in itemObjects)
		{

			if (itemObject.GetComponent<ItemWeightandValueScript>().weight > (maxWeight - totalWeight))
			{

				// The box collider takes precedence; a polygon collider is toggled only when the
				// item has no box collider.
				if (itemObject.GetComponent<BoxCollider2D>() != null)
					itemObject.GetComponent<BoxCollider2D>().enabled = false;
				else if (itemObject.GetComponent<PolygonCollider2D>() != null)
					itemObject.GetComponent<PolygonCollider2D>().enabled = false;

				itemObject.GetComponent<SpriteRenderer>().color = transparentColor;
				// Unblocking releases this freeze, leaving rotation frozen as after any contact.
				itemObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
				// Each item needs a child here, since GetChild(0) throws on an object without
				// children.
				itemObject.transform.GetChild(0).gameObject.SetActive(false);


			}
			else
			{
				if (itemObject.GetComponent<BoxCollider2D>() != null)
					itemObject.GetComponent<BoxCollider2D>().enabled = true;
				else if (itemObject.GetComponent<PolygonCollider2D>() != null)
					itemObject.GetComponent<PolygonCollider2D>().enabled = true;

				itemObject.GetComponent<SpriteRenderer>().color = Color.white;
				itemObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
				itemObject.transform.GetChild(0).gameObject.SetActive(true);
			}

		}


	}

	/// <summary>
	/// The base score is shown first, then overwritten in Showscore by the multiplied score.
	/// Example: playerScore 10 plus a checkpoint worth 5 gives 15, and with totalValue 20 the shown
	/// score becomes 300. Resetting stackCount and totalWeight frees the full capacity; totalValue
	/// is kept and keeps multiplying later scores.
	/// </summary>
	public void CheckpointPassed(int checkpointScore)
	{
		playerScore += checkpointScore;
		ScoreDisplay.text = playerScore.ToString();
		Showscore.text = playerScore.ToString();

		ScoreMultiplier();
		stackCount = 0;
		totalWeight = 0;
	}

	public void ScoreMultiplier()
	{
		// A zero totalValue makes the final score zero whatever the points.
		finalScore = (totalValue * playerScore);
		Showscore.text = finalScore.ToString();
	}

	/// <summary>
	/// With isGameOver true the round ends: panel shown, flags set, sound played, every life icon
	/// emptied and the score graded. didPlayerDie additionally lifts the freeze set just above and
	/// sends the player down at 5 units per second, with camera tracking stopped so it falls out of
	/// view. With isGameOver false, play and time resume without touching any panel.
	/// </summary>
	public void GameOver(bool isGameOver, bool didPlayerDie)
	{


		if (isGameOver)
		{
			GameOverPanel.SetActive(true);
			runGame = false;
			gameOver = true;
			playGameOverSound();
			playerRB.constraints = RigidbodyConstraints2D.FreezeAll;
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


			// The final score is computed first, so the crowns are graded on the score shown, as
			// in LevelPassed.
			ScoreMultiplier();
			levelScoreManagerScript.EvaluateScore();


		}
		else
		{
			runGame = true;
			gameOver = false;
			Time.timeScale = 1;

		}

	}

	/// <summary>
	/// Called every frame. With the default maxWeight of 12, weights below 8 hide both texts, 8 to
	/// 11 show the warning and 12 shows the full message. A weight above maxWeight matches no
	/// branch, so the texts stay as the last frame left them.
	/// </summary>
	public void MaxWeight()
	{
		// Below the warning band both texts are hidden.
		if (totalWeight < 8)
		{
			MaxWeightReached.SetActive(false);
			MaxWeightWarningText.SetActive(false);
		}

		if (totalWeight >= 8 && totalWeight <= 11)
		{
			MaxWeightWarningText.SetActive(true);
			MaxWeightReached.SetActive(false);
		}

		if (totalWeight == maxWeight)
		{
			MaxWeightReached.SetActive(true);
			MaxWeightWarningText.SetActive(false);
		}



	}

	public void playGameOverSound()
	{

		soundsManagerScript.PlaySound("gameover");

	}
	/// <summary>
	/// Scores the same way as GameOver but shows no panel and leaves time running; the freeze keeps
	/// the player in place.
	/// </summary>
	public void LevelPassed()
	{

		ScoreMultiplier();
		levelScoreManagerScript.EvaluateScore();
		gameOver = true;
		runGame = false;
		playerRB.constraints = RigidbodyConstraints2D.FreezeAll;


	}

	/// <summary>
	/// A time scale of 0 also halts Countdown and the player's hit cooldown, since both advance by
	/// Time.deltaTime.
	/// </summary>
	public void PauseGame()
	{
		pauseButton.SetActive(false);
		pausePanel.SetActive(true);
		Time.timeScale = 0;
		runGame = false;

	}

	public void ResumeGame()
	{
		pauseButton.SetActive(true);
		pausePanel.SetActive(false);
		Time.timeScale = 1;
		runGame = true;

	}

	public void DeletePlayerPrefs()
	{
		if (Input.GetKeyDown(KeyCode.L))
		{
			PlayerPrefs.DeleteAll();
		}
	}
	private void MiscControls()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			if (runGame)
			{
				PauseGame();

			}
			// After game over or a passed level Space no longer resumes.
			else if (!runGame && !gameOver)
			{
				ResumeGame();

			}

		}

		if (Input.GetKeyDown(KeyCode.R))
		{
			ResumeGame();
			ReloadScene();
		}
	}

	public void ReloadScene()
	{
		SceneManager.LoadScene(scene.name);
	}

	private void Countdown()
	{
		if (countdownPhase)
		{
			countdownTimer -= 1 * Time.deltaTime;

			countdownTimerText.text = ((int)countdownTimer).ToString();

			// The countdown then stops ticking, the panel hides, and the player may move but not
			// rotate.
			if (countdownTimer < 0)
			{
				countdownPhase = false;
				countdownPanel.SetActive(false);
				playerRB.constraints = RigidbodyConstraints2D.None;
				playerRB.constraints = RigidbodyConstraints2D.FreezeRotation;
			}
		}

	}
}
