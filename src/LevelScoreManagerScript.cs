/*
 * Grades GameManagerScript.finalScore against three thresholds by turning the crowns that were not
 * earned gray; earned crowns keep their colour. EvaluateScore must run after ScoreMultiplier has
 * set finalScore, the order GameOver and LevelPassed both keep. The crown images are fetched at
 * Start from the three assigned objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScoreManagerScript : MonoBehaviour
{
	private GameManagerScript gameManagerScript;
	public GameObject firstCrownObj, secondCrownObj, thirdCrownObj;
	private Image firstCrown, secondCrown, thirdCrown;
	public Sprite grayCrown;
	public Color grayColor;

	public int crown1req;
	public int crown2req;
	public int crown3req;

	// Start is called before the first frame update
	void Start()
	{
		gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();

		firstCrown = firstCrownObj.GetComponent<Image>();
		secondCrown = secondCrownObj.GetComponent<Image>();
		thirdCrown = thirdCrownObj.GetComponent<Image>();


	}


	/// <summary>
	/// Example with requirements 100, 200 and 300: a score of 150 turns the second and third crowns
	/// gray, and 300 or more turns none gray.
	/// </summary>
	public void EvaluateScore()
	{

		
		if(gameManagerScript.finalScore < crown1req)
		{
			TurnCrownGray(firstCrown);
			TurnCrownGray(secondCrown);
			TurnCrownGray(thirdCrown);
		}
		else if (gameManagerScript.finalScore >= crown1req && gameManagerScript.finalScore < crown2req)
		{
			TurnCrownGray(secondCrown);
			TurnCrownGray(thirdCrown);
		}
		else if(gameManagerScript.finalScore >= crown2req && gameManagerScript.finalScore < crown3req)
		{
			TurnCrownGray(thirdCrown);
		}
	}

	public void TurnAllCrownsGray()
	{
		TurnCrownGray(firstCrown);
		TurnCrownGray(secondCrown);
		TurnCrownGray(thirdCrown);
	}

	public void TurnCrownGold()
	{
		
	}

	private void TurnCrownGray(Image crown)
	{
		crown.color = grayColor;
	}


}
