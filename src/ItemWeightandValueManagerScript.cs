/*
 * At Start, assigns fixed weights and values to eight scene items found by name, overriding
 * whatever their ItemWeightandValueScript held. Each name must exist in the scene, because Find
 * returns null for a missing object and the GetComponent call would then throw. It runs once, so
 * items created later keep their own values. Because CheckStackWeight first runs in Update, after
 * every Start, it already sees these numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWeightandValueManagerScript : MonoBehaviour
{
	
	public int currentWeightinStack;
	public int maxWeightForStack = 12;


	public void Start()
	{


		//Weight and Value Setting-------------------




			GameObject.Find("WaterBottle").GetComponent<ItemWeightandValueScript>().weight = 3;
			GameObject.Find("WaterBottle").GetComponent<ItemWeightandValueScript>().value = 8;

			GameObject.Find("WaterBottle2").GetComponent<ItemWeightandValueScript>().weight = 3;
			GameObject.Find("WaterBottle2").GetComponent<ItemWeightandValueScript>().value = 8;


			GameObject.Find("Gear").GetComponent<ItemWeightandValueScript>().weight = 4;
			GameObject.Find("Gear").GetComponent<ItemWeightandValueScript>().value = 10;


			// With the manager's capacity of 12, a stacked hammer leaves 5, so a wrench of weight
			// 8 is hidden until the hammer leaves the stack.
			GameObject.Find("Hammer").GetComponent<ItemWeightandValueScript>().weight = 7;
			GameObject.Find("Hammer").GetComponent<ItemWeightandValueScript>().value = 5;


			GameObject.Find("Wrench").GetComponent<ItemWeightandValueScript>().weight = 8;
			GameObject.Find("Wrench").GetComponent<ItemWeightandValueScript>().value = 5;


			GameObject.Find("Underwear").GetComponent<ItemWeightandValueScript>().weight = 1;
			GameObject.Find("Underwear").GetComponent<ItemWeightandValueScript>().value = 2;


			GameObject.Find("Chips").GetComponent<ItemWeightandValueScript>().weight = 2;
			GameObject.Find("Chips").GetComponent<ItemWeightandValueScript>().value = 4;


			GameObject.Find("Gas").GetComponent<ItemWeightandValueScript>().weight = 7;
			GameObject.Find("Gas").GetComponent<ItemWeightandValueScript>().value = 6;

		

		//END Weight and Value Setting-------------
	}

}
