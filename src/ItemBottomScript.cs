/*
 * Tracks whether the parent item sits on the stack, using this child trigger's contact with the
 * player or with a stacked item. Contact retags the parent ItemInStack and increments the
 * manager's stackCount; in mode 0 it also adds the item's weight and value to the totals. Touching
 * a loose Item, or losing contact, retags the parent Item and reverses those changes. The tag is
 * the guard against counting twice: OnTriggerStay2D fires every physics step, but counts change
 * only when the tag flips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemBottomScript : MonoBehaviour
{
	private GameManagerScript gameManagerScript;
	private EndlessGameManagerScript endlessGameManagerScript;
	private GameObject itemObject;


	void Start()
	{
		if (GlobalScript.currentGameMode == 0)
			gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		else if (GlobalScript.currentGameMode == 1)
			endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();

		// This object must be a child of the item, whose tag and ItemWeightandValueScript hold the
		// state.
		itemObject = this.transform.parent.gameObject;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		//Counting Items in Stack
		if (GlobalScript.currentGameMode == 0)
		{
			// Example: an untouched weight-3, value-8 item landing on the player becomes
			// ItemInStack, stackCount goes 0 to 1, totalWeight 0 to 3 and totalValue 0 to 8.
			if ((other.gameObject.tag == "ItemInStack" || other.gameObject.tag == "Player") && (itemObject.tag == "Item" || itemObject.tag == "UntouchedItem"))
			{
				itemObject.tag = "ItemInStack";
				gameManagerScript.stackCount += 1;
				// Called before totalWeight changes, so this check still sees the old total; the
				// manager's Update repeats it with the new one on the next frame.
				gameManagerScript.CheckStackWeight();
				gameManagerScript.totalWeight += gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().weight;
				gameManagerScript.totalValue += gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().value;
				

			}

			else if (other.gameObject.tag == "Item" && itemObject.tag == "ItemInStack")
			{

				itemObject.tag = "Item";
				gameManagerScript.stackCount -= 1;
				gameManagerScript.CheckStackWeight();
				gameManagerScript.totalWeight -= gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().weight;
				gameManagerScript.totalValue -= gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().value;

			}
		}
		else if (GlobalScript.currentGameMode == 1)
		{
			// Mode 1 tracks only the count; weight and value are not added here.
			if ((other.gameObject.tag == "ItemInStack" || other.gameObject.tag == "Player") && (itemObject.tag == "Item" || itemObject.tag == "UntouchedItem"))
			{
				itemObject.tag = "ItemInStack";
				endlessGameManagerScript.stackCount += 1;


			}

			else if (other.gameObject.tag == "Item" && itemObject.tag == "ItemInStack")
			{

				itemObject.tag = "Item";
				endlessGameManagerScript.stackCount -= 1;

			}
		}

	}

	void OnTriggerExit2D(Collider2D other)
	{
		//Counting Items in Stack
		if (GlobalScript.currentGameMode == 0)
		{
			if ((other.gameObject.tag == "Player" || other.gameObject.tag == "ItemInStack") && itemObject.tag == "ItemInStack")
			{

				itemObject.tag = "Item";
				gameManagerScript.stackCount -= 1;
				gameManagerScript.CheckStackWeight();
				gameManagerScript.totalWeight -= gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().weight;
				gameManagerScript.totalValue -= gameObject.transform.parent.gameObject.GetComponent<ItemWeightandValueScript>().value;


			}
		}
		else if (GlobalScript.currentGameMode == 1)
		{
			if (other.gameObject.tag == "Player" || other.gameObject.tag == "ItemInStack")
			{

				if (itemObject.tag == "ItemInStack")
				{
					itemObject.tag = "Item";
					endlessGameManagerScript.stackCount -= 1;
				}
				
			}
		}

	}

}
