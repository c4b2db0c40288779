using System;
using UnityEngine;

/// <summary>
/// Holds count of foods of all differenct food types, exposes controls to add and remove food
/// </summary>
public class FoodInventoryController : SingleBehaviour<FoodInventoryController>
{
	public int StartFoodCount;
	private int[] foodLoot;
	[HideInInspector]
	public FoodCategory SelectedFood;

	private void Awake(){
		// find enough room
		foodLoot = new int[Enum.GetNames(typeof(FoodCategory)).Length];

		for (int i = 0; i < foodLoot.Length; i++) {
			foodLoot[i] = StartFoodCount;
		}
	}

	public void Add(FoodCategory food){
		foodLoot[EnumToInt(food)]++;
	}

	/// <summary>
	/// The count never drops below zero; false means the stock for that food was empty.
	/// </summary>
	public bool Remove(FoodCategory food){
		int index = EnumToInt(food);
		bool result = foodLoot [index] > 0;
		if (result)
			foodLoot[index]--;
		return result;
	}

	public int Count(FoodCategory foodCategory){
		return foodLoot [EnumToInt (foodCategory)];
	}

	public int EnumToInt(FoodCategory foodCategory){
		return (int)foodCategory;
	}
}
