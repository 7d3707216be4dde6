/*
 * Adjusts an item's physics on contact. Any collision lets the item move while keeping its
 * rotation frozen. While it touches an Obstacle or Barrier it uses the active manager's slippery
 * material, and it switches to the sticky one when that contact ends. In the material ternaries,
 * any mode other than 0 reads the endless manager.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ItemObjectScript : MonoBehaviour
{
	private GameManagerScript gameManagerScript;
	private EndlessGameManagerScript endlessGameManagerScript;
	private Rigidbody2D rb;

	// Start is called before the first frame update
	void Start()
	{
		if (GlobalScript.currentGameMode == 0)
			gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		else if (GlobalScript.currentGameMode == 1)
			endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();
		rb = gameObject.GetComponent<Rigidbody2D>();
	}

	void OnCollisionEnter2D(Collision2D other)
	{

		// Releases the full freeze that CheckStackWeight puts on items too heavy to take.
		rb.constraints = RigidbodyConstraints2D.None;
		rb.constraints = RigidbodyConstraints2D.FreezeRotation;


	}

	void OnCollisionStay2D(Collision2D other)
	{

		if (other.gameObject.tag == "Obstacle" || other.gameObject.tag == "Barrier")
		{
			rb.sharedMaterial = GlobalScript.currentGameMode == 0 ? gameManagerScript.slipperyPhysMat : endlessGameManagerScript.slipperyPhysMat;

		}

	}

	void OnCollisionExit2D(Collision2D other)
	{

		if (other.gameObject.tag == "Obstacle" || other.gameObject.tag == "Barrier")
		{
			rb.sharedMaterial = GlobalScript.currentGameMode == 0 ? gameManagerScript.stickyPhysMat : endlessGameManagerScript.stickyPhysMat;

		}

	}

}
