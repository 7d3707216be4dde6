//Determines the weight and value of items.

using UnityEngine;

public class ItemWeightValueManagerMars : MonoBehaviour
{
    //Attributes
    public int maxWeightForStack=12;
    public int currentWeightinStack;

    //Methods
    public void Start()
    {
        // Each pair of lines finds a scene object by name and sets its weight and value on
        // ItemWeightandValueScript. Find returns null when no active object has that name, so a
        // missing or renamed item throws here and leaves every later item unset.
        GameObject.Find("WaterBottle").GetComponent<ItemWeightandValueScript>().weight = 3;
        GameObject.Find("WaterBottle").GetComponent<ItemWeightandValueScript>().value = 8;

        // Four bottles at weight 3 total 12, exactly maxWeightForStack, for a combined value of
        // 32.
        GameObject.Find("WaterBottle2").GetComponent<ItemWeightandValueScript>().weight = 3;
        GameObject.Find("WaterBottle2").GetComponent<ItemWeightandValueScript>().value = 8;

        GameObject.Find("WaterBottle3").GetComponent<ItemWeightandValueScript>().weight = 3;
        GameObject.Find("WaterBottle3").GetComponent<ItemWeightandValueScript>().value = 8;

        GameObject.Find("WaterBottle4").GetComponent<ItemWeightandValueScript>().weight = 3;
        GameObject.Find("WaterBottle4").GetComponent<ItemWeightandValueScript>().value = 8;


        // A gear gives 10 value for 4 weight, which is 2.5 per weight unit, just under a bottle's
        // 8 for 3.
        GameObject.Find("Gear").GetComponent<ItemWeightandValueScript>().weight = 4;
        GameObject.Find("Gear").GetComponent<ItemWeightandValueScript>().value = 10;

        GameObject.Find("Gear2").GetComponent<ItemWeightandValueScript>().weight = 4;
        GameObject.Find("Gear2").GetComponent<ItemWeightandValueScript>().value = 10;
        
        
        // Hammers and wrenches are heavy for their value: 7 and 8 weight for 5 value each, so one
        // wrench uses two thirds of a 12 limit.
        GameObject.Find("Hammer").GetComponent<ItemWeightandValueScript>().weight = 7;
        GameObject.Find("Hammer").GetComponent<ItemWeightandValueScript>().value = 5;

        GameObject.Find("Hammer3").GetComponent<ItemWeightandValueScript>().weight = 7;
        GameObject.Find("Hammer3").GetComponent<ItemWeightandValueScript>().value = 5;


        GameObject.Find("Wrench").GetComponent<ItemWeightandValueScript>().weight = 8;
        GameObject.Find("Wrench").GetComponent<ItemWeightandValueScript>().value = 5;

        GameObject.Find("Wrench2").GetComponent<ItemWeightandValueScript>().weight = 8;
        GameObject.Find("Wrench2").GetComponent<ItemWeightandValueScript>().value = 5;


        // The lightest item, weight 1 for value 2.
        GameObject.Find("Underwear").GetComponent<ItemWeightandValueScript>().weight = 1;
        GameObject.Find("Underwear").GetComponent<ItemWeightandValueScript>().value = 2;
        
        
        // Chips match underwear's 2 value per weight unit at twice the weight.
        GameObject.Find("Chips").GetComponent<ItemWeightandValueScript>().weight = 2;
        GameObject.Find("Chips").GetComponent<ItemWeightandValueScript>().value = 4;

        GameObject.Find("Chips2").GetComponent<ItemWeightandValueScript>().weight = 2;
        GameObject.Find("Chips2").GetComponent<ItemWeightandValueScript>().value = 4;

        GameObject.Find("Chips3").GetComponent<ItemWeightandValueScript>().weight = 2;
        GameObject.Find("Chips3").GetComponent<ItemWeightandValueScript>().value = 4;


        // Gas cans weigh 7 for value 6, so one can plus a wrench totals 15 weight, past the 12
        // limit.
        GameObject.Find("Gas").GetComponent<ItemWeightandValueScript>().weight = 7;
        GameObject.Find("Gas").GetComponent<ItemWeightandValueScript>().value = 6;

        GameObject.Find("Gas2").GetComponent<ItemWeightandValueScript>().weight = 7;
        GameObject.Find("Gas2").GetComponent<ItemWeightandValueScript>().value = 6;

    }

}
