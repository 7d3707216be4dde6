/*
 * Holds an item's integer weight and value, read by the stack and score scripts; the getters and
 * setters just expose both fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ItemWeightandValueScript : MonoBehaviour 
{
	public int weight;
	public int value;

	public ItemWeightandValueScript (int weight, int value)
	{
		this.weight = weight;
		this.value = value;
	}


	public int getWeight() { return weight; }
	public void setWeight(int weight) { this.weight = weight; }

	public int getValue() { return value; }
	public void setValue(int value) { this.value = value; }
}
