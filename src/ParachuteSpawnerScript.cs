using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParachuteSpawnerScript : MonoBehaviour
{

	public GameObject parachutePrefab;
	public GameObject playerObject;

	// Start is called before the first frame update
	void Start()
	{

	}

	/// <summary>
	/// Spawns a parachute within 1 unit of the player on each axis, falling at 1 unit/s, and
	/// destroys it after 5 s. The range uses localPosition but the spawn is in world space, so the
	/// two only match when the player has no offset parent.
	/// </summary>
	public IEnumerator GenerateParachute()
	{

		float spawnPointX = UnityEngine.Random.Range(playerObject.transform.localPosition.x - 1, playerObject.transform.localPosition.x + 1);
		float spawnPointY = UnityEngine.Random.Range(playerObject.transform.localPosition.y - 1, playerObject.transform.localPosition.y + 1);

		// Each run keeps its own parachute, so overlapping runs each destroy the one they made.
		GameObject parachuteObject = Instantiate(parachutePrefab, new Vector3(spawnPointX, spawnPointY, playerObject.transform.position.z), transform.rotation);
		parachuteObject.transform.parent = GameObject.Find("ParachutesGroup").transform;
		parachuteObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1);

		yield return new WaitForSeconds(5);
		Destroy(parachuteObject);

	}
}
