/*
 * Drives a two-tab shop list, appliances and food crates, built from ten reusable Text rows whose
 * labels are filled from PriceManager prices. Callers move the highlight with adjustPanelPosition,
 * flip tabs with increaseTabPosition and confirm with performPositionAction, which maps the
 * 1-based row to an Item for the current tab. A confirmed purchase checks dollars against
 * StateManager, deducts the price, puts the item in the hat, hides the panel and asks MenuManager
 * to refresh recipes. StateManager, PriceManager and MenuManager must sit on the same GameObject
 * as this component, because Awake looks them up there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PurchasePanelManager : MonoBehaviour
{
    //enum for which item type the panel is selecting
    enum TabPosition
    {
        APPLIANCES,
        FOOD
    }
    //for moving the position
    public Text appliancesLabelText;
    public Text foodLabelText;

    //display of money
    public Text moneyDisplay;

    //text that displays words, positions can be empty. 
    //Active items are white, inactive are grey
    public GameObject buyPanel;
    public Text listItemOne;
    public Text listItemTwo;
    public Text listItemThree;
    public Text listItemFour;
    public Text listItemFive;
    public Text listItemSix;
    public Text listItemSeven;
    public Text listItemEight;
    public Text listItemNine;
    public Text listItemTen;
    public Color selectedColor;
    public Color nonSelectedColor;

    //keep track of current position on menu
    private int currentSelection;

    //keep track of which panel we are on
    TabPosition currentTabPosition;

    //how many different options are in this tab position - used for current selection bounds
    private int optionCount;

    //list of list items for easier access
    private List<Text> listItems;

    //for hiding the panel
    private StateManager stateManager;
    //get prices of items
    private PriceManager priceManager;

    //for setting current menu item to be correct recipe item
    private MenuManager menuManager;

    private void Awake()
    {
        stateManager = gameObject.GetComponent<StateManager>();
        priceManager = gameObject.GetComponent<PriceManager>();
        menuManager = gameObject.GetComponent<MenuManager>();
    }

    /// <summary>
    /// setTextList must come first, since every later helper indexes listItems. With the appliances
    /// tab at optionCount 5, hideUnusedText disables rows six to ten.
    /// </summary>
    void Start()
    {
        setTextList();
        //default to the first tab
        currentTabPosition = TabPosition.APPLIANCES;
        setPositionCount();
        setItemTexts();
        hideUnusedText();
        foodLabelText.color = nonSelectedColor;
    }

    /// <summary>
    /// Only the highlight resets to the top row; the tab chosen last time is kept, and the row
    /// texts are not rebuilt here.
    /// </summary>
    public void showPanel()
    {
        //start position at 1
        currentSelection = 1;
        buyPanel.SetActive(true);
        setActiveListItem(currentSelection);
        updateMoneyDisplay();
    }

    /// <summary>
    /// Used both for the Exit row and after a successful purchase; it also tells StateManager the
    /// purchase menu is shut.
    /// </summary>
    public void hidePanel()
    {
        buyPanel.SetActive(false);
        stateManager.shutPurchaseMenu();
    }

    public void updateMoneyDisplay()
    {
        moneyDisplay.text = stateManager.getMoneyString();
    }

    /// <summary>
    /// Order matters: showAllText re-enables rows hidden by the shorter tab before hideUnusedText
    /// runs, and setPositionCount must set optionCount first because the hide loop starts from it.
    /// The highlight returns to row 1 because the old row may not exist on the new tab.
    /// </summary>
    public void increaseTabPosition()
    {
        //finite enums are cyclic and I don't know how to write a number for cyclic
        //so unfortunately I have to do this through if statements
        //a small price to pay for my codes readability
        if (currentTabPosition == TabPosition.APPLIANCES)
        {
            currentTabPosition = TabPosition.FOOD;
            foodLabelText.color = selectedColor;
            appliancesLabelText.color = nonSelectedColor;
        }
        else
        {
            currentTabPosition = TabPosition.APPLIANCES;
            appliancesLabelText.color = selectedColor;
            foodLabelText.color = nonSelectedColor;
        }
        showAllText();
        setPositionCount();
        setItemTexts();
        hideUnusedText();
        //change back to top item
        currentSelection = 1;
        setActiveListItem(currentSelection);
    }

    /// <summary>
    /// Wraps around both ends. With optionCount 5: at row 5, +1 gives 6 and wraps to 1; at row 1,
    /// -1 gives 0 and wraps to 5. Any overshoot lands on the first or last row, not on a carried
    /// remainder.
    /// </summary>
    public void adjustPanelPosition(int amount)
    {
        currentSelection += amount;
        //bound position with continuous list
        if (currentSelection > optionCount)
        {
            currentSelection = 1;
        }
        else if (currentSelection < 1)
        {
            currentSelection = optionCount;
        }
        setActiveListItem(currentSelection);
    }

    /// <summary>
    /// Case numbers must line up with the row order written in setItemTexts; the last case of each
    /// tab is the Exit row.
    /// </summary>
    public void performPositionAction()
    {
        if (currentTabPosition == TabPosition.APPLIANCES)
        {
            switch (currentSelection)
            {
                case 1:
                    attemptToBuy(Item.COUNTER);
                    break;
                case 2:
                    attemptToBuy(Item.CHOPPING_STATION);
                    break;
                case 3:
                    attemptToBuy(Item.OVEN);
                    break;
                case 4:
                    attemptToBuy(Item.DEEP_FRYER);
                    break;
                case 5:
                    hidePanel();
                    break;
                default:
                    Debug.Log("Current selction out of range for APPLIANCES");
                    break;
            }
        }
        else if (currentTabPosition == TabPosition.FOOD)
        {
            switch (currentSelection)
            {
                case 1:
                    attemptToBuy(Item.HOT_DOG_CRATE);
                    break;
                case 2:
                    attemptToBuy(Item.BREAD_CRATE);
                    break;
                case 3:
                    attemptToBuy(Item.LETTUCE_CRATE);
                    break;
                case 4:
                    attemptToBuy(Item.TOMATO_CRATE);
                    break;
                case 5:
                    attemptToBuy(Item.POTATO_CRATE);
                    break;
                case 6:
                    attemptToBuy(Item.PATTY_CRATE);
                    break;
                case 7:
                    attemptToBuy(Item.CHEESE_CRATE);
                    break;
                case 8:
                    attemptToBuy(Item.NOODLE_CRATE);
                    break;
                case 9:
                    attemptToBuy(Item.CHICKEN_CRATE);
                    break;
                case 10:
                    hidePanel();
                    break;
                default:
                    Debug.Log("Current selection out of range for FOOD");
                    break;
            }
        }
    }

    //want to check that player can buy the item before letting them
    private void attemptToBuy(Item item)
    {
        // If the dollars fall short nothing happens and the panel stays open. On success the price
        // is taken as negative dollars with zero cents, and hidePanel runs before updateRecipes.
        if (canAfford(item))
        {
            //pay for the item

            stateManager.addMoney(-priceManager.itemPrices[item], 0);
            //give player the item
            stateManager.setItemInHat(item);
            hidePanel();
            //update menu
            menuManager.updateRecipes();
        }
    }

    //checks if the player can afford item
    private bool canAfford(Item item)
    {
        //check that the player has enough dollars to buy
        int itemDollarPrice = priceManager.itemPrices[item];
        // Only the dollar price and dollarMoney are compared; cents play no part, and a price
        // equal to the balance is allowed.
        return (itemDollarPrice <= stateManager.dollarMoney);
    }

    //makes sure the panel is bounded on by the correct position count when moving left and right
    private void setPositionCount()
    {
        if (currentTabPosition == TabPosition.APPLIANCES)
        {
            optionCount = 5;
        }
        else
        {
            optionCount = 10;
        }

    }

    //set the text of the list items based off of curent tab position
    private void setItemTexts()
    {
        // Prices are read fresh from priceManager.itemPrices on every call, which happens in Start
        // and on each tab change. Row order here defines which Item each selection buys.
        if (currentTabPosition == TabPosition.APPLIANCES)
        {
            listItems[0].text = "Counter $" + priceManager.itemPrices[Item.COUNTER];
            listItems[1].text = "Knife $" + priceManager.itemPrices[Item.CHOPPING_STATION];
            listItems[2].text = "Oven $" + priceManager.itemPrices[Item.OVEN];
            listItems[3].text = "Deep Fryer $" + priceManager.itemPrices[Item.DEEP_FRYER];
            listItems[4].text = "Exit";
        }
        else if (currentTabPosition == TabPosition.FOOD)
        {
            listItems[0].text = "Hotdogs $" + priceManager.itemPrices[Item.HOT_DOG_CRATE];
            listItems[1].text = "Bread $" + priceManager.itemPrices[Item.BREAD_CRATE];
            listItems[2].text = "Lettuce $" + priceManager.itemPrices[Item.LETTUCE_CRATE];
            listItems[3].text = "Tomato $" + priceManager.itemPrices[Item.TOMATO_CRATE];
            listItems[4].text = "Potatoes $" + priceManager.itemPrices[Item.POTATO_CRATE];
            listItems[5].text = "Beef Patties $" + priceManager.itemPrices[Item.PATTY_CRATE];
            listItems[6].text = "Cheese $" + priceManager.itemPrices[Item.CHEESE_CRATE];
            listItems[7].text = "Noodles $" + priceManager.itemPrices[Item.NOODLE_CRATE];
            listItems[8].text = "Chicken $" + priceManager.itemPrices[Item.CHICKEN_CRATE];
            listItems[9].text = "Exit";
        }
    }

    //helper for getting rid of unused list options
    private void hideUnusedText()
    {
        // Disables rows from index optionCount up to 9: a count of 5 hides slots 5 to 9, while 10
        // hides nothing.
        for (int x = optionCount; x < 10; x++)
        {
            listItems[x].enabled = false;
        }
    }

    //helper for reenabling list items disabled
    private void showAllText()
    {
        for (int x = 0; x < 10; x++)
        {
            listItems[x].enabled = true;
        }
    }
    private void setActiveListItem(int position)
    {
        setAllTextToGrey();
        // position is 1-based; greying every row first leaves exactly one row in selectedColor.
        listItems[position - 1].color = selectedColor;
    }

    private void setAllTextToGrey()
    {
        for (int x = 0; x < listItems.Count; x++)
        {
            listItems[x].color = nonSelectedColor;
        }
    }

    //initialzer helper
    private void setTextList()
    {
        listItems = new List<Text>() { listItemOne, listItemTwo, listItemThree, listItemFour, listItemFive,
                                        listItemSix, listItemSeven, listItemEight, listItemNine, listItemTen};
    }


}
