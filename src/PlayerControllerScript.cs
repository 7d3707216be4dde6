/*
 * Moves the player from the raw input axes and tracks its lives. Update reads input, sets the
 * animator flags and runs the hit cooldown; FixedUpdate applies thrust forces using the latest
 * axis values. Upward thrust grows with the active manager's stackCount. A hit from a left or
 * right obstacle costs a life unless the cooldown is running, and losing the last life calls that
 * manager's GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class PlayerControllerScript : MonoBehaviour
{

	
	public float thrustUpSpeed = 10f;
	public float thrustSideSpeed = 1f;
	/// <summary>
	/// Thrust is added only while speed in the pushed direction is at most this; above it the
	/// player coasts on its own momentum.
	/// </summary>
	private float thrustLimit = 5f;
	/// <summary>
	/// Seconds of invulnerability after a hit; it also sets the blink count of two blinks per
	/// second.
	/// </summary>
	private int colCooldownTimer = 3;
	private GameObject playerParticlesObj;
	private GameManagerScript gameManagerScript;
	private EndlessGameManagerScript endlessGameManagerScript;
	private SoundsManagerScript soundsManagerScript;
	private Animator anim;
	private Rigidbody2D rb;
	private SpriteRenderer playerOpacity;
	public ParticleSystem Trail;
	public Color transparentColor;
	private float thrustUpSpeedOrig;
	private float moveX, moveY;
	private float timer;
	private bool collisionCooldown;

	public int lives = 3;
	public Image[] Life;
	public Sprite fullLife;
	public Sprite emptyLife;

	private int gameMode;



	// Start is called before the first frame update
	void Start()
	{
		playerParticlesObj = GameObject.Find("PlayerParticles");
		gameMode = GlobalScript.currentGameMode;

		if (GlobalScript.currentGameMode == 0)
		{
			gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();

		}
		else if (GlobalScript.currentGameMode == 1)
		{
			endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();

		}


		soundsManagerScript = GameObject.Find("SoundsManager").GetComponent<SoundsManagerScript>();
		rb = gameObject.GetComponent<Rigidbody2D>();
		anim = gameObject.GetComponent<Animator>();
		playerOpacity = GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>();
		// Kept so the scaled thrust is always computed from the base rather than compounding on
		// itself.
		thrustUpSpeedOrig = thrustUpSpeed;
	}


	// Update is called once per frame
	void Update()
	{
		ProcessInputs();
		Animate();
		CollisionCooldownHandler();

	}

	private void FixedUpdate()
	{

		PlayerThrusters();


	}



	private void ProcessInputs()
	{
		moveX = Input.GetAxisRaw("Horizontal");
		moveY = Input.GetAxisRaw("Vertical");
	}


	//Movement and Thruster-------------------------------------------
	private void PlayerThrusters()
	{

		//Moving Controls
		if ((moveX != 0) || (moveY > 0))
		{
			PlayThrusterSound();
			ActivateBoosters();



			//Right Side
			if (moveX > 0 && rb.velocity.x <= thrustLimit)
			{
				playerParticlesObj.transform.rotation = Quaternion.Euler(0, 0, -20);
				playerParticlesObj.transform.localPosition = new Vector3(0.3f, 0, 0);
				rb.AddForce(transform.right * thrustSideSpeed);
			}
			//Left Side
			else if (moveX < 0 && rb.velocity.x >= -thrustLimit)
			{

				playerParticlesObj.transform.rotation = Quaternion.Euler(0, 0, 20);
				playerParticlesObj.transform.localPosition = new Vector3 (0, 0, 0);
				rb.AddForce(-transform.right * thrustSideSpeed);
			}
			else
			{
				playerParticlesObj.transform.rotation = Quaternion.Euler(0, 0, 0);
				playerParticlesObj.transform.localPosition = new Vector3(0, 0, 0);
			}
			//Going Up
			if (moveY > 0 && rb.velocity.y <= thrustLimit)
			{
				rb.AddForce(transform.up * thrustUpSpeed);
				// The new speed takes effect from the next push, not this one. Example: base 10
				// with 2 stacked items gives 10 + 2 × 10 = 30.
				if(GlobalScript.currentGameMode == 0)
					thrustUpSpeed = thrustUpSpeedOrig + (gameManagerScript.stackCount * thrustUpSpeedOrig);
				else if (GlobalScript.currentGameMode == 1)
					thrustUpSpeed = thrustUpSpeedOrig + (endlessGameManagerScript.stackCount * thrustUpSpeedOrig);
				  
				  

			}
		}
		else
		{
			soundsManagerScript.thrusterSound.Stop();
			StopBoosters();
		}

		//Going Down
		if (moveY < 0)
		{
			// The downward push ignores the speed limit and applies even when there is no upward
			// or sideways input.
			rb.AddForce(transform.up * -3f);

		}
	}

	private void PlayThrusterSound()
	{
		if (!soundsManagerScript.thrusterSound.isPlaying)
			soundsManagerScript.PlaySound("thruster");
	}

	private void ActivateBoosters()
	{
		Trail.Play();
	}

	private void StopBoosters()
	{
		Trail.Stop();
	}


	//Animation-------------------------------------------------------

	private void Animate()
	{
		if (moveY == 1)
		{
			anim.SetBool("floatM", true);
		}
		else
		{
			anim.SetBool("floatM", false);

		}

		if (moveY == -1 || rb.velocity.y < 0)
		{
			anim.SetBool("FallD", true);
		}
		else
		{
			anim.SetBool("FallD", false);
		}

		if (moveX == 1 & moveY == 1)
		{
			anim.SetBool("FloatUR", true);

		}
		else
			anim.SetBool("FloatUR", false);

		if (moveX == -1 & moveY == 1)
		{
			anim.SetBool("FloatUL", true);
		}
		else
			anim.SetBool("FloatUL", false);

		// Set whenever the right axis is fully held, whether or not the player is falling.
		if ((moveX == 1 & moveY == -1) || moveX == 1)
		{
			anim.SetBool("FallR", true);

		}
		else
			anim.SetBool("FallR", false);

		if ((moveX == -1 & moveY == -1) || moveX == -1)
		{
			anim.SetBool("FallL", true);
		}
		else
			anim.SetBool("FallL", false);

	}

	//Collision-------------------------------------------------------
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Left Obstacle" || other.gameObject.tag == "Right Obstacle")
		{
			// The flag is set first, so further contacts during the cooldown cost no lives.
			if (!collisionCooldown)
			{
				collisionCooldown = true;
				StartCoroutine(PlayerBlinkAnimation(colCooldownTimer));
				lives--;
				UpdateHealthUI(lives);
				soundsManagerScript.PlaySound("bonk");

				if (lives == 0)
				{
					
					if (GlobalScript.currentGameMode == 0)
					{
						gameManagerScript.GameOver(true, true);
					}

					else if (GlobalScript.currentGameMode == 1)
						endlessGameManagerScript.GameOver(true, true);

					// In mode 0 the manager's GameOver already requests this sound too.
					soundsManagerScript.PlaySound("gameover");

				}
			}


		}

	}
	/// <summary>
	/// Fills icons from left to right: with 2 lives and three icons, the first two are full and the
	/// third empty.
	/// </summary>
	public void UpdateHealthUI(int currentLife)
	{
		for (int i = 0; i < Life.Length; i++)
		{
			if (i < currentLife)
			{
				Life[i].sprite = fullLife;
			}
			else
			{
				Life[i].sprite = emptyLife;
			}
		}
	}

	/// <summary>
	/// Counts up during the cooldown and clears it after colCooldownTimer seconds. Outside the
	/// cooldown it sets full opacity every frame, undoing any transparency the blink left behind.
	/// </summary>
	private void CollisionCooldownHandler()
	{
		if (collisionCooldown)
		{

			timer += 1 * Time.deltaTime;

			if (timer >= colCooldownTimer)
			{
				timer = 0;
				collisionCooldown = false;
			}
		}
		else
		{
			playerOpacity.color = Color.white;
		}

	}

	/// <summary>
	/// Alternates transparent and white every 0.25 s; for 3 seconds that is 6 cycles lasting 3 s,
	/// the same as the cooldown, and it pauses while time is stopped.
	/// </summary>
	IEnumerator PlayerBlinkAnimation(int secsCooldown)
	{

		for (int i = 0; i < (secsCooldown * 2); i++)
		{
			playerOpacity.color = transparentColor;
			yield return new WaitForSeconds(0.25f);
			playerOpacity.color = Color.white;
			yield return new WaitForSeconds(0.25f);
		}

	}
}
