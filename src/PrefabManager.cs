/*
 * Holds the Inspector-assigned prefab for each Item and maps an Item value to it in
 * getPrefabFromItem. Other components instantiate the returned object or read its shared mesh. A
 * field left unassigned reaches callers as null.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour {

    // food nodes
    public GameObject hotdog;
    /// <summary>
    /// hotdog is also the default returned for any Item without a case, so it must stay assigned.
    /// </summary>
    public GameObject cookedHotdog;
    /// <summary>
    /// There are nine crate prefabs, and each matches a crate Item that PriceManager prices. Every
    /// Item PriceManager lists has a prefab here.
    /// </summary>
    public GameObject hotDogCrate;
    public GameObject breadCrate;
    public GameObject bread;
    public GameObject hotdogWithBun;
    /// <summary>
    /// counter, phone, trashCan, oven and ovenDone are the prefabs
    /// PlayerManager.setDownStandAloneItem instantiates when the chef sets a carried item down.
    /// </summary>
    public GameObject counter;
    public GameObject potatoCrate;
    public GameObject potato;
    public GameObject choppingStation;
    public GameObject choppingPotato;
    public GameObject choppedPotato;
    public GameObject deepFryer;
    public GameObject frenchFries;
    public GameObject trashCan;
    public GameObject phone;
    public GameObject oven;
    public GameObject ovenDone;

    public GameObject lettuce;
    public GameObject lettuceCrate;
    public GameObject choppedLettuce;
    public GameObject choppingLettuce;
    public GameObject tomato;
    public GameObject choppedTomato;
    public GameObject choppingTomato;
    public GameObject tomatoCrate;
    public GameObject saladTomato;
    public GameObject uncookedPatty;
    public GameObject cookedPatty;
    public GameObject pattyCrate;
    public GameObject burger;
    public GameObject cheese;
    public GameObject cheeseCrate;
    public GameObject cheeseBurger;
    public GameObject burgerTomato;
    public GameObject burgerLettuce;
    public GameObject burgerLettuceCheese;
    public GameObject burgerTomatoCheese;
    public GameObject burgerLettuceTomato;
    public GameObject bunLettuce;
    public GameObject bunTomato;
    public GameObject bunCheese;
    public GameObject bunCheeseLettuce;
    public GameObject bunCheeseTomato;
    public GameObject bunLettuceTomato;
    public GameObject burnt;
    public GameObject choppedMeat;
    public GameObject choppingMeat;
    public GameObject choppedCheese;
    public GameObject choppingCheese;
    public GameObject saladCheese;
    public GameObject saladTomatoCheese;

    public GameObject uncookedNoodle;
    public GameObject cookedNoodle;
    public GameObject noodleCrate;
    public GameObject macAndCheese;
    public GameObject cookedChoppedMeat;
    public GameObject uncookedSpaghettiSauce;
    public GameObject cookedSpaghettiSauce;
    public GameObject spaghetti;

    public GameObject rawChicken;
    public GameObject cookedChicken;
    public GameObject chickenCrate;

    public GameObject chickenParmesan;

    public GameObject chickenTomato;
    public GameObject chickenCheese;

    public GameObject chickenSandwich;
    public GameObject chickenCheeseSandwich;
    public GameObject chickenLettuceSandwich;
    public GameObject chickenTomatoSandwich;
    public GameObject chickenTomatoLettuceSandwich;
    public GameObject chickenTomatoCheeseSandwich;
    public GameObject chickenLettuceCheeseSandwich;

    public GameObject grilledCheese;

    public GameObject friedChicken;

    /// <summary>
    /// Each field here is returned by exactly one case. Callers receive the prefab asset itself, so
    /// they instantiate it or read shared data such as sharedMesh, as pickRandomItem does, rather
    /// than editing it.
    /// </summary>
    public GameObject getPrefabFromItem(Item item) {

        switch (item) {
            // Case order has no effect, because each Item appears in one case only; new Items need
            // both a field and a case.
            case Item.UNCOOKED_DOG:
                return hotdog;
            case Item.COOKED_DOG:
                return cookedHotdog;
            case Item.HOT_DOG_CRATE:
                return hotDogCrate;
            case Item.BREAD_CRATE:
                return breadCrate;
            case Item.BREAD:
                return bread;
            case Item.DOG_BUN:
                return hotdogWithBun;
            case Item.COUNTER:
                return counter;
            case Item.POTATO_CRATE:
                return potatoCrate;
            case Item.POTATO:
                return potato;
            case Item.CHOPPING_STATION:
                return choppingStation;
            case Item.CHOPPING_POTATO:
                return choppingPotato;
            case Item.CHOPPED_POTATO:
                return choppedPotato;
            case Item.DEEP_FRYER:
                return deepFryer;
            case Item.FRENCH_FRIES:
                return frenchFries;
            case Item.TRASH_CAN:
                return trashCan;
            case Item.PHONE:
                return phone;
            case Item.OVEN:
                return oven;
            case Item.OVEN_DONE:
                return ovenDone;

            case Item.LETTUCE:
                return lettuce;
            case Item.LETTUCE_CRATE:
                return lettuceCrate;
            case Item.CHOPPING_LETTUCE:
                return choppingLettuce;
            case Item.CHOPPED_LETTUCE:
                return choppedLettuce;
            case Item.TOMATO:
                return tomato;
            case Item.CHOPPED_TOMATO:
                return choppedTomato;
            case Item.CHOPPING_TOMATO:
                return choppingTomato;
            case Item.TOMATO_CRATE:
                return tomatoCrate;
            case Item.SALAD_TOMATO:
                return saladTomato;
            case Item.UNCOOKED_PATTY:
                return uncookedPatty;
            case Item.COOKED_PATTY:
                return cookedPatty;
            case Item.PATTY_CRATE:
                return pattyCrate;
            case Item.BURGER:
                return burger;
            case Item.CHEESE:
                return cheese;
            case Item.CHEESE_CRATE:
                return cheeseCrate;
            case Item.CHEESE_BURGER:
                return cheeseBurger;
            case Item.BURGER_TOMATO:
                return burgerTomato;
            case Item.BURGER_LETTUCE:
                return burgerLettuce;
            case Item.BURGER_LETTUCE_CHEESE:
                return burgerLettuceCheese;
            case Item.BURGER_TOMATO_CHEESE:
                return burgerTomatoCheese;
            // The enum name and the field name order the ingredients differently, so search for
            // both spellings when tracing this item.
            case Item.BURGER_TOMATO_LETTUCE:
                return burgerLettuceTomato;
            case Item.BUN_LETTUCE:
                return bunLettuce;
            case Item.BUN_TOMATO:
                return bunTomato;
            case Item.BUN_CHEESE:
                return bunCheese;
            // These two cases come in the opposite order to their fields; each still returns the
            // field with the same ingredients.
            case Item.BUN_CHEESE_TOMATO:
                return bunCheeseTomato;
            case Item.BUN_CHEESE_LETTUCE:
                return bunCheeseLettuce;
            case Item.BUN_LETTUCE_TOMATO:
                return bunLettuceTomato;
            case Item.BURNT:
                return burnt;
            case Item.CHOPPED_MEAT:
                return choppedMeat;
            case Item.CHOPPING_MEAT:
                return choppingMeat;
            case Item.CHOPPED_CHEESE:
                return choppedCheese;
            case Item.CHOPPING_CHEESE:
                return choppingCheese;
            case Item.SALAD_CHEESE:
                return saladCheese;
            // Another reversed order: SALAD_CHEESE_TOMATO returns saladTomatoCheese.
            case Item.SALAD_CHEESE_TOMATO:
                return saladTomatoCheese;

            case Item.COOKED_NOODLE:
                return cookedNoodle;
            case Item.UNCOOKED_NOODLE:
                return uncookedNoodle;
            case Item.NOODLE_CRATE:
                return noodleCrate;
            case Item.MAC_AND_CHEESE:
                return macAndCheese;
            case Item.UNCOOKED_SPAGHETTI_SAUCE:
                return uncookedSpaghettiSauce;
            case Item.COOKED_SPAGHETTI_SAUCE:
                return cookedSpaghettiSauce;
            // COOKED_CHOPPED_MEAT sits in the noodle group, matching where its field is declared.
            case Item.COOKED_CHOPPED_MEAT:
                return cookedChoppedMeat;
            case Item.SPAGHETTI:
                return spaghetti;

            case Item.RAW_CHICKEN:
                return rawChicken;
            case Item.CHICKEN_CRATE:
                return chickenCrate;
            case Item.COOKED_CHICKEN:
                return cookedChicken;
            case Item.CHICKEN_PARMESAN:
                return chickenParmesan;
            // These field names drop the COOKED prefix the enum values carry.
            case Item.COOKED_CHICKEN_CHEESE:
                return chickenCheese;
            case Item.COOKED_CHICKEN_TOMATO:
                return chickenTomato;
            case Item.CHICKEN_SANDWICH:
                return chickenSandwich;
            case Item.CHICKEN_LETTUCE_SANDWICH:
                return chickenLettuceSandwich;
            case Item.CHICKEN_TOMATO_SANDWICH:
                return chickenTomatoSandwich;
            case Item.CHICKEN_CHEESE_SANDWICH:
                return chickenCheeseSandwich;
            case Item.CHICKEN_LETTUCE_CHEESE_SANDWICH:
                return chickenLettuceCheeseSandwich;
            case Item.CHICKEN_TOMATO_CHEESE_SANDWICH:
                return chickenTomatoCheeseSandwich;
            case Item.CHICKEN_TOMATO_LETTUCE_SANDWICH:
                return chickenTomatoLettuceSandwich;
            case Item.GRILLED_CHEESE:
                return grilledCheese;

            case Item.FRIED_CHICKEN:
                return friedChicken;

            // NONE, GET_COOKED_ITEM and any other uncovered value land here. They are logged and
            // get the hotdog prefab, so callers such as pickRandomItem never receive null for
            // them.
            default:
                Debug.Log("Unidentified item in prefab manager: " + item);
                return hotdog;
        }
    }
}
