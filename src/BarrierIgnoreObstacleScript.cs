/*
 * On first contact with a tagged obstacle or rock terrain, makes this collider ignore that
 * collider from then on.
 */
using UnityEngine;

public class BarrierIgnoreObstacleScript : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Left Obstacle" || other.gameObject.tag == "Right Obstacle" || other.gameObject.tag == "RockTerrain")
		{
			Physics2D.IgnoreCollision(other.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
		}

	}
}
