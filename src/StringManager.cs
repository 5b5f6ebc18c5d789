/*
 * Maps each Item enum value to its player-facing name through a single switch. Raw, cooked,
 * chopped and crate forms of one ingredient get distinct names, while each dish variant spells out
 * its toppings. Values with no case are logged by their enum name and yield an empty string, so
 * adding an Item without adding a case here leaves blank text instead of throwing.
 */
using UnityEngine;

//class for converting an item enum into its associated string name 
public class StringManager : MonoBehaviour
{
    /// <summary>
    /// Pure lookup: it reads no state, and the result depends only on item.
    /// </summary>
    public string getStringFromItem(Item item)
    {
        switch (item)
        {
            // Hotdog stages share the word Hotdog and differ by Raw, Cooked or in Bun, so each
            // stage reads differently.
            case Item.UNCOOKED_DOG:
                return "Raw Hotdog";
            case Item.COOKED_DOG:
                return "Cooked Hotdog";
            case Item.DOG_BUN:
                return "Hotdog in Bun";
            case Item.BREAD:
                return "Bread";
            case Item.BREAD_CRATE:
                return "Bread Crate";
            case Item.POTATO_CRATE:
                return "Potato Crate";
            case Item.POTATO:
                return "Potato";
            // The chopping station is shown as "Knife", the same word the purchase panel uses for
            // it.
            case Item.CHOPPING_STATION:
                return "Knife";
            case Item.CHOPPED_POTATO:
                return "Chopped Potato";
            case Item.DEEP_FRYER:
                return "Deep Fryer";
            case Item.FRENCH_FRIES:
                return "French Fries";
            case Item.PHONE:
                return "Phone";
            case Item.TRASH_CAN:
                return "Trash Can";
            // OVEN and OVEN_DONE both return "Oven", so the string alone cannot tell whether the
            // oven is done; compare enum values instead.
            case Item.OVEN:
                return "Oven";
            case Item.OVEN_DONE:
                return "Oven";
            case Item.LETTUCE:
                return "Lettuce";
            case Item.LETTUCE_CRATE:
                return "Lettuce Crate";
            case Item.CHOPPED_LETTUCE:
                return "Chopped Lettuce";
            case Item.TOMATO:
                return "Tomato";
            case Item.CHOPPED_TOMATO:
                return "Chopped Tomato";
            case Item.TOMATO_CRATE:
                return "Tomato Crate";
            // Salad names come from their toppings; SALAD_CHEESE_TOMATO sits further down but
            // follows the same pattern.
            case Item.SALAD_CHEESE:
                return "Salad with Cheese";
            case Item.SALAD_TOMATO:
                return "Salad with Tomato";
            case Item.HOT_DOG_CRATE:
                return "Hotdog Crate";
            case Item.UNCOOKED_PATTY:
                return "Raw Beef Patty";
            case Item.COOKED_PATTY:
                return "Cooked Beef Patty";
            case Item.PATTY_CRATE:
                return "Patty Crate";
            // Burger variants list toppings in the text, and the word order does not always follow
            // the enum name: BURGER_LETTUCE_CHEESE reads "Burger with Cheese and Lettuce".
            case Item.BURGER:
                return "Hamburger";
            case Item.CHEESE:
                return "Cheese";
            case Item.CHEESE_CRATE:
                return "Cheese Crate";
            case Item.CHEESE_BURGER:
                return "Cheese Burger";
            case Item.BURGER_TOMATO:
                return "Burger with Tomato";
            case Item.BURGER_LETTUCE:
                return "Burger with Lettuce";
            case Item.BURGER_LETTUCE_CHEESE:
                return "Burger with Cheese and Lettuce";
            case Item.BURGER_TOMATO_CHEESE:
                return "Burger with Tomato and Cheese";
            case Item.BURGER_TOMATO_LETTUCE:
                return "Burger with Tomato and Lettuce";
            // BUN_ values are shown as "Bread with", not as bun.
            case Item.BUN_LETTUCE:
                return "Bread with Lettuce";
            case Item.BUN_TOMATO:
                return "Bread with Tomato";
            case Item.BUN_CHEESE:
                return "Bread with Cheese";
            case Item.BUN_CHEESE_LETTUCE:
                return "Bread with Cheese and Lettuce";
            case Item.BUN_CHEESE_TOMATO:
                return "Bread with Cheese and Tomato";
            case Item.BUN_LETTUCE_TOMATO:
                return "Bread with Lettuce and Tomato";
            // One generic name covers BURNT.
            case Item.BURNT:
                return "Burnt Thing";
            case Item.CHOPPED_MEAT:
                return "Chopped Meat";
            case Item.CHOPPED_CHEESE:
                return "Chopped Cheese";
            case Item.SALAD_CHEESE_TOMATO:
                return "Salad with Cheese and Tomato";
            // Noodle and spaghetti-sauce stages use the Raw and Cooked prefixes like the meats.
            case Item.UNCOOKED_NOODLE:
                return "Raw Noodles";
            case Item.COOKED_NOODLE:
                return "Cooked Noodles";
            case Item.NOODLE_CRATE:
                return "Noodle Crate";
            case Item.MAC_AND_CHEESE:
                return "Mac and Cheese";
            case Item.COOKED_CHOPPED_MEAT:
                return "Cooked Chopped Meat";
            case Item.UNCOOKED_SPAGHETTI_SAUCE:
                return "Raw Spaghetti Sauce";
            case Item.COOKED_SPAGHETTI_SAUCE:
                return "Cooked Spaghetti Sauce";
            case Item.SPAGHETTI:
                return "Spaghetti";
            case Item.COUNTER:
                return "Counter";
            case Item.CHICKEN_PARMESAN:
                return "Chicken Parmesan";
            case Item.RAW_CHICKEN:
                return "Raw Chicken";
             case Item.COOKED_CHICKEN:
                return "Cooked Chicken";
            case Item.CHICKEN_CRATE:
                return "Chicken Crate";
            case Item.COOKED_CHICKEN_CHEESE:
                return "Cooked Chicken with Cheese";
            case Item.COOKED_CHICKEN_TOMATO:
                return "Cooked Chicken with Tomato";
            case Item.CHICKEN_SANDWICH:
                return "Chicken Sandwich";
            // Chicken sandwich names add toppings in the same "with X and Y" form as the burgers.
            case Item.CHICKEN_LETTUCE_SANDWICH:
                return "Chicken Sandwich with Lettuce";
            case Item.CHICKEN_TOMATO_SANDWICH:
                return "Chicken Sandwich with Tomato";
            case Item.CHICKEN_CHEESE_SANDWICH:
                return "Chicken Sandwich with Cheese";
            case Item.CHICKEN_TOMATO_CHEESE_SANDWICH:
                return "Chicken Sandwich with Tomato and Cheese";
            case Item.CHICKEN_LETTUCE_CHEESE_SANDWICH:
                return "Chicken Sandwich with Lettuce and Cheese";
            case Item.CHICKEN_TOMATO_LETTUCE_SANDWICH:
                return "Chicken Sandwich with Tomato and Lettuce";
            case Item.GRILLED_CHEESE:
                return "Grilled Cheese";
            case Item.FRIED_CHICKEN:
                return "Fried Chicken";


            // Reaching here means the value has no case above; System.Enum.GetName logs its
            // identifier, and the empty string lets callers carry on.
            default:
                Debug.Log("No text for: " + System.Enum.GetName(typeof(Item), item));
                return string.Empty;
        }
    }
}
