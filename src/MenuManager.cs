/*
 * Works out which dishes the kitchen can make from the appliances and ingredient crates that
 * ItemManager reports. It then passes that list to BaseMealPriceManager and shows or hides the
 * menu text for each dish family. updateRecipes is the single entry point: it refreshes the
 * presence flags, clears the shared list, and refills it from a chain of per-family checks that
 * only read those flags. getPossibleRecipes hands out that same list object, and toggleRecipes
 * opens or closes the recipe panel while keeping StateManager in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject recipePanel;

    public Text hotdogText;
    public Text fryText;
    public Text saladText;
    public Text burgerText;

    /// <summary>
    /// Serialized, but Awake replaces it with an empty list and every updateRecipes call rebuilds
    /// it.
    /// </summary>
    [SerializeField]
    private List<Item> possibleRecipes;
    /// <summary>
    /// Presence flags are written only by checkAppliances and read by the recipe checks, so they
    /// are current only right after that call.
    /// </summary>
    private bool ovenPresent;
    private bool deepFryerPresent;
    private bool hotDogsPresent;
    private bool breadPresent;
    private bool meatPattiesPresent;
    private bool cheesePresent;
    private bool ketchupPresent;
    private bool ranchPresent;
    private bool lettucePresent;
    private bool tomatoPresent;
    private bool potatoesPresent;
    private bool knifePresent;
    private bool noodlesPresent;
    private bool chickenPresent;
    private ItemManager itemManager;
    private BaseMealPriceManager baseMealPriceManager;
    private StateManager stateManager;

    private void Awake()
    {
        stateManager = gameObject.GetComponent<StateManager>();
        itemManager = gameObject.GetComponent<ItemManager>();
        baseMealPriceManager = gameObject.GetComponent<BaseMealPriceManager>();
        // Created in Awake so that Start's updateRecipes, and any outside caller, has a list to
        // clear.
        possibleRecipes = new List<Item>();
    }

    void Start()
    {
        updateRecipes();
    }

    public List<Item> getPossibleRecipes()
    {
        // Returns the live list, not a copy, so a caller holding it sees it emptied and refilled
        // on the next updateRecipes.
        return possibleRecipes;
    }

    public void updateRecipes()
    {
        // Must come first, because every check below decides from the flags this refreshes.
        checkAppliances();
        // Clearing before refilling keeps dishes whose appliance or crate is gone from lingering;
        // the add order below (hot dog, fries, salad, burger, pasta, chicken, misc) becomes the
        // list's order.
        possibleRecipes.Clear();
        possibleRecipes.AddRange(hotdogCheck());
        possibleRecipes.AddRange(frenchFryCheck());
        possibleRecipes.AddRange(saladCheck());
        possibleRecipes.AddRange(burgerCheck());
        possibleRecipes.AddRange(pastaCheck());
        possibleRecipes.AddRange(chickenCheck());
        possibleRecipes.AddRange(miscCheck());
        // Pricing and UI run last so both see the finished list.
        baseMealPriceManager.setBasePrice(possibleRecipes);
        adjustMenuUi();
    }

    public void toggleRecipes()
    {
        
        recipePanel.active = !recipePanel.active;
        // Copies the new panel state so StateManager always matches what is shown.
        stateManager.recipesOpen = recipePanel.active;
    }

    private void checkAppliances()
    {
        ovenPresent = itemManager.applianceCheck(Item.OVEN);
        deepFryerPresent = itemManager.applianceCheck(Item.DEEP_FRYER);
        hotDogsPresent = itemManager.applianceCheck(Item.HOT_DOG_CRATE);
        breadPresent = itemManager.applianceCheck(Item.BREAD_CRATE);
        meatPattiesPresent = itemManager.applianceCheck(Item.PATTY_CRATE);
        cheesePresent = itemManager.applianceCheck(Item.CHEESE_CRATE);
        lettucePresent = itemManager.applianceCheck(Item.LETTUCE_CRATE);
        tomatoPresent = itemManager.applianceCheck(Item.TOMATO_CRATE);
        potatoesPresent = itemManager.applianceCheck(Item.POTATO_CRATE);
        knifePresent = itemManager.applianceCheck(Item.CHOPPING_STATION);
        noodlesPresent = itemManager.applianceCheck(Item.NOODLE_CRATE);
        chickenPresent = itemManager.applianceCheck(Item.CHICKEN_CRATE);
    }

    private List<Item> hotdogCheck()
    {
        List<Item> hotdogList = new List<Item>();
        if (hotDogsPresent && breadPresent && ovenPresent)
        {
            hotdogList.Add(Item.DOG_BUN);
        }

        return hotdogList;
    }

    private List<Item> frenchFryCheck()
    {
        List<Item> fryList = new List<Item>();

        if ((potatoesPresent) && (knifePresent) && (deepFryerPresent))
        {
            fryList.Add(Item.FRENCH_FRIES);
        }

        return fryList;
    }

    private List<Item> saladCheck()
    {
        List<Item> saladList = new List<Item>();
        // Lettuce and knife are the base, and tomato and cheese add variants. With tomato and
        // cheese the list is SALAD_TOMATO, SALAD_CHEESE_TOMATO, SALAD_CHEESE; with cheese but no
        // tomato it is only SALAD_CHEESE; with neither it stays empty. The if/else keeps
        // SALAD_CHEESE from being added twice.
        if (lettucePresent && knifePresent)
        {
            if (tomatoPresent)
            {
                saladList.Add(Item.SALAD_TOMATO);
                if (cheesePresent)
                {
                    saladList.Add(Item.SALAD_CHEESE_TOMATO);
                    saladList.Add(Item.SALAD_CHEESE);
                }
            }
            else if (cheesePresent)
            {
                saladList.Add(Item.SALAD_CHEESE);
            }
        }

        return saladList;
    }

    private List<Item> burgerCheck()
    {
        List<Item> burgerList = new List<Item>();
        // A plain BURGER needs only patties, oven and bread, while toppings also need the chopping
        // station. For example, patties, oven, bread, knife and tomato with no cheese or lettuce
        // give BURGER and BURGER_TOMATO.
        if (meatPattiesPresent && ovenPresent && breadPresent)
        {
            burgerList.Add(Item.BURGER);

            if (cheesePresent && knifePresent)
            {
                burgerList.Add(Item.CHEESE_BURGER);
            }

            if (tomatoPresent && knifePresent)
            {
                burgerList.Add(Item.BURGER_TOMATO);
                if (cheesePresent)
                {
                    burgerList.Add(Item.BURGER_TOMATO_CHEESE);
                }
            }

            if (lettucePresent && knifePresent)
            {
                burgerList.Add(Item.BURGER_LETTUCE);
                if (cheesePresent)
                {
                    burgerList.Add(Item.BURGER_LETTUCE_CHEESE);
                }
                if (tomatoPresent)
                {
                    burgerList.Add(Item.BURGER_TOMATO_LETTUCE);
                }
            }
        }

        return burgerList;
    }

    private List<Item> chickenCheck()
    {
        List<Item> chickenList = new List<Item>();
        // Chicken parmesan needs no oven or bread, so it can appear even when no sandwich does.
        if (cheesePresent && tomatoPresent && knifePresent && chickenPresent)
        {
            chickenList.Add(Item.CHICKEN_PARMESAN);
        }
        if (chickenPresent && breadPresent && ovenPresent)
        {
            chickenList.Add(Item.CHICKEN_SANDWICH);

            // Every sandwich topping needs the chopping station. For example, lettuce and cheese
            // without tomato add CHICKEN_LETTUCE_SANDWICH, CHICKEN_CHEESE_SANDWICH and
            // CHICKEN_LETTUCE_CHEESE_SANDWICH after the plain sandwich.
            if (knifePresent)
            {
                if (lettucePresent)
                {
                    chickenList.Add(Item.CHICKEN_LETTUCE_SANDWICH);
                }

                if (tomatoPresent)
                {
                    chickenList.Add(Item.CHICKEN_TOMATO_SANDWICH);
                }

                if (cheesePresent)
                {
                    chickenList.Add(Item.CHICKEN_CHEESE_SANDWICH);
                }

                if (cheesePresent && lettucePresent)
                {
                    chickenList.Add(Item.CHICKEN_LETTUCE_CHEESE_SANDWICH);
                }

                if (cheesePresent && tomatoPresent)
                {
                    chickenList.Add(Item.CHICKEN_TOMATO_CHEESE_SANDWICH);
                }

                if (tomatoPresent && lettucePresent)
                {
                    chickenList.Add(Item.CHICKEN_TOMATO_LETTUCE_SANDWICH);
                }
            }


        }

        // Fried chicken depends only on the chicken crate and the deep fryer.
        if (chickenPresent && deepFryerPresent)
        {
            chickenList.Add(Item.FRIED_CHICKEN);
        }

        return chickenList;
    }

    private List<Item> pastaCheck()
    {
        List<Item> pastaList = new List<Item>();
        if (knifePresent && noodlesPresent && cheesePresent)
        {
            pastaList.Add(Item.MAC_AND_CHEESE);
        }

        // Spaghetti also uses the patty crate, so losing patties removes it along with the
        // burgers.
        if (noodlesPresent && knifePresent && tomatoPresent && meatPattiesPresent)
        {
            pastaList.Add(Item.SPAGHETTI);
        }

        return pastaList;
    }

    private List<Item> miscCheck()
    {
        List<Item> miscList = new List<Item>();
        if (knifePresent && cheesePresent && ovenPresent)
        {
            miscList.Add(Item.GRILLED_CHEESE);
        }

        return miscList;
    }

    private void adjustMenuUi()
    {
        // Each label tracks one representative dish; burgerText follows BURGER, which is present
        // whenever any burger variant is.
        if (possibleRecipes.Contains(Item.DOG_BUN))
        {
            hotdogText.enabled = true;
        }
        else
        {
            hotdogText.enabled = false;
        }

        if (possibleRecipes.Contains(Item.FRENCH_FRIES))
        {
            fryText.enabled = true;
        }
        else
        {
            fryText.enabled = false;
        }

        // Either salad turns the label on, since every non-empty salad list contains SALAD_TOMATO
        // or SALAD_CHEESE.
        if (possibleRecipes.Contains(Item.SALAD_TOMATO) || possibleRecipes.Contains(Item.SALAD_CHEESE))
        {
            saladText.enabled = true;
        }
        else
        {
            saladText.enabled = false;
        }

        if (possibleRecipes.Contains(Item.BURGER))
        {
            burgerText.enabled = true;
        }
        else
        {
            burgerText.enabled = false;
        }

    }
}
