/*
 * Settles a customer's order when the player hands over the hat item. The customer is removed
 * first in every case, then the held item is checked against their recipe: a match pays the base
 * meal price, a dish bonus and a time-based tip through StateManager.addMoney and raises prestige,
 * while a mismatch costs prestigeLostOnWrongRecipe. Either way the hat item is deleted and a sound
 * plays.
 */
using UnityEngine;

public class RecipeTurnInManager : MonoBehaviour
{
    private StateManager stateManager;
    private ItemManager itemManager;
    private CustomerManager customerManager;
    private SoundManager soundManager;
    private BaseMealPriceManager baseMealPriceManager;

    private void Awake()
    {
        stateManager = gameObject.GetComponent<StateManager>();
        itemManager = gameObject.GetComponent<ItemManager>();
        customerManager = gameObject.GetComponent<CustomerManager>();
        soundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();
        baseMealPriceManager = gameObject.GetComponent<BaseMealPriceManager>();
    }

    /// <summary>
    /// When the held item is forbidden the whole call does nothing: the customer stays, no money or
    /// prestige changes and the hat keeps its item.
    /// </summary>
    public void attemptTurnIn(int idNumber)
    {
        //can't turn in item if bucket is holdin it
        if (!itemManager.holdingForbiddenItem())
        {
            //destroy the customer
            customerManager.removeCustomer(idNumber);
            //manage the rest of the game state
            if (customerManager.checkIfRecipeMatchesHeldItem(idNumber))
            {
                //save the game stats
                CustomerController customerController = customerManager.getControllerFromIdNumber(idNumber);

                //how long since they ordered
                float timeOrderCompleted = Time.time - customerController.timeOrderPlaced;

                //add money based off of base amount and extra
                int mealDollarPrice = baseMealPriceManager.baseDollarAmount;
                int mealCentPrice = baseMealPriceManager.baseCentAmount;
                //add money
                stateManager.addMoney(dollars: mealDollarPrice, cents: mealCentPrice);

                // % amount + prestige points variant gives
                float variantBonusAmount = baseMealPriceManager.checkVariantBonusAmount(stateManager.currentHatItem);
                // The bonus is read while the item is still held, before deleteHatItem below. Its
                // whole part becomes dollars and the fraction cents: a 0.25 bonus pays 0 dollars
                // and 25 cents.
                int variantDollars = Mathf.FloorToInt(variantBonusAmount);
                int variantCents = Mathf.FloorToInt((variantBonusAmount - variantDollars) * 100);
                //add money
                stateManager.addMoney(dollars: variantDollars, cents: variantCents);
                //add prestige
                float prestigeBonusAmount = 10f + (variantBonusAmount * 10f);
                // Prestige is 10 plus ten times the bonus, rounded up: a 0.25 bonus gives 12.5, so
                // 13 points.
                stateManager.adjustPresitge(Mathf.CeilToInt(prestigeBonusAmount));

                //calcualte tip amount
                float tipAmount = calculateTip(timeOrderCompleted);
                // Example: meal $5.50, timeCustomerStays 60, served after 15 seconds gives a tip
                // of 4.125, paid as 4 dollars and 12 cents, with the fraction of a cent dropped.
                int dollarTipAmount = Mathf.FloorToInt(tipAmount);
                int centTipAmount = Mathf.FloorToInt((tipAmount - dollarTipAmount) * 100);
                if (centTipAmount > 100 || centTipAmount < 0)
                {
                    centTipAmount = 0;
                }
                //add it to here
                stateManager.addMoney(dollars: dollarTipAmount, cents: centTipAmount);
                //no longer holding it
                stateManager.deleteHatItem();

                //play sound
                soundManager.playMoneySound();
            }
            else
            {
                //lose prestige for the wrong recipe
                stateManager.adjustPresitge(-stateManager.prestigeLostOnWrongRecipe);
                //minus hat item
                stateManager.deleteHatItem();
                //error sound
                soundManager.playErrorSound();
            }
        }
    }

    //calculate how much in tips you should receive for the time the order was completed
    //returns a float because we need to make sure the cents get set correctly
    //dollar and cent calcuation occurs elsewhere
    private float calculateTip(float timeDeliveryTook)
    {
        //get the whole thing in float dollars :)
        int dollarAmount = baseMealPriceManager.baseDollarAmount;
        int centAmount = baseMealPriceManager.baseCentAmount;

        float timeCustomerStays = stateManager.timeCustomerStays;

        //calculate the percentage of time to food was used
        float percentageOfTimeUsed = timeDeliveryTook / timeCustomerStays;

        //apply this to the money calculation
        float mealPriceFloat = dollarAmount + (centAmount * 0.01f);
        // The tip starts at the full meal price and falls linearly with the share of the waiting
        // time used; at exactly timeCustomerStays it reaches zero.
        float tipDeduction = (mealPriceFloat * percentageOfTimeUsed);


        return mealPriceFloat - tipDeduction;
    }
}
