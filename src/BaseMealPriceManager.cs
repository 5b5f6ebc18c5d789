/*
 * Sets a meal's base price from the size of its recipe and shows it on a UI text. It also reports
 * an extra bonus per item from a variant table, which Awake fills once. checkVariantBonusAmount
 * can only be used after Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaseMealPriceManager : MonoBehaviour
{
    public int baseDollarAmount;
    public int baseCentAmount;
    public Text basePriceText;
    Dictionary<Item, int> variantCount = new Dictionary<Item, int>();

    void Awake() {
        setupVariantDictionary();
    }

    public void setBasePrice(List<Item> recipeList) {
        float startingPrice = 5;
        float increment = .50f;
        // Each recipe entry adds 50 cents to a $5 start. For three entries newPrice is 6.5, which
        // gives 6 dollars and 50 cents and shows "$6.50"; two entries show "$6.00".
        float newPrice = startingPrice + (increment * recipeList.Count);
        baseDollarAmount = Mathf.FloorToInt(newPrice);
        baseCentAmount = Mathf.FloorToInt((newPrice % 1) * 100);
        basePriceText.text = "Base Price: $" + baseDollarAmount + "." + baseCentAmount.ToString("00");
    }

    public float checkVariantBonusAmount(Item item) {
        // Each variant is worth 50 cents, so BURGER_TOMATO_CHEESE with a count of 2 returns 1.0.
        // An item missing from the table throws KeyNotFoundException.
        return variantCount[item] * .50f;
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so this must run only once per instance.
    /// </summary>
    void setupVariantDictionary() {
        variantCount.Add(Item.DOG_BUN, 0);
        variantCount.Add(Item.COOKED_DOG, 0);
        variantCount.Add(Item.FRENCH_FRIES, 0);
        variantCount.Add(Item.CHOPPED_LETTUCE, 0);
        variantCount.Add(Item.SALAD_TOMATO, 1);
        variantCount.Add(Item.SALAD_CHEESE, 1);
        variantCount.Add(Item.SALAD_CHEESE_TOMATO, 2);
        variantCount.Add(Item.BURGER, 0);
        variantCount.Add(Item.CHEESE_BURGER, 1);
        variantCount.Add(Item.BURGER_TOMATO, 1);
        variantCount.Add(Item.BURGER_LETTUCE, 1);
        variantCount.Add(Item.BURGER_LETTUCE_CHEESE, 2);
        variantCount.Add(Item.BURGER_TOMATO_CHEESE, 2);
        variantCount.Add(Item.BURGER_TOMATO_LETTUCE, 2);
        variantCount.Add(Item.MAC_AND_CHEESE, 0);
        variantCount.Add(Item.SPAGHETTI, 2);
        variantCount.Add(Item.CHICKEN_PARMESAN, 2);
        variantCount.Add(Item.CHICKEN_SANDWICH, 0);
        variantCount.Add(Item.CHICKEN_CHEESE_SANDWICH, 1);
        variantCount.Add(Item.CHICKEN_LETTUCE_SANDWICH, 1);
        variantCount.Add(Item.CHICKEN_TOMATO_SANDWICH, 1);
        variantCount.Add(Item.CHICKEN_LETTUCE_CHEESE_SANDWICH, 2);
        variantCount.Add(Item.CHICKEN_TOMATO_CHEESE_SANDWICH, 2);
        variantCount.Add(Item.CHICKEN_TOMATO_LETTUCE_SANDWICH, 2);
        variantCount.Add(Item.GRILLED_CHEESE, 0);
        variantCount.Add(Item.FRIED_CHICKEN, 0);
    }
}
