/*
 * Holds the game's state: money, prestige, days taken, the item in the chef's hat, the facing
 * direction, the tuning values and the open-menu and game-over flags.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {

    public int dollarMoney = 200;
    public int centMoney;
    public int prestige;
    public int currentScore = 1;
    public Item currentHatItem;
    public Vector3 currentFacingDirection = Vector3.forward;

    // tuning
    public float shiftLength = 120;
    public float customerRate = 10;
    public float fryerTime = 5;
    public float microwaveTime = 5;
    public float timeCustomerStays = 60;
    public int prestigeLostOnWrongRecipe = 5;
    public int endGameGoal = 100;
    public float carSpeed = 5;
    public float peopleSpeed = 2;

    public Color selectedColor;
    public Color unselectedColor;

    public bool recipesOpen;
    public bool purchaseMenuOpen;
    public bool gameOver;
    public GameObject endGamePanel;

    private UiManager uiManager;
    private PrefabManager prefabManager;
    private GameObject chef;

    void Awake() {
        uiManager = gameObject.GetComponent<UiManager>();
        prefabManager = gameObject.GetComponent<PrefabManager>();
        chef = GameObject.FindGameObjectWithTag("Chef");
    }

    public void addMoney(int dollars, int cents) {
        dollarMoney += dollars;
        centMoney += cents;
        // carry cents into dollars, both ways
        while (centMoney >= 100) {
            centMoney -= 100;
            dollarMoney++;
        }
        while (centMoney < 0) {
            centMoney += 100;
            dollarMoney--;
        }
        uiManager.setMoneyText();
    }

    public string getMoneyString() {
        return "$" + dollarMoney + "." + centMoney.ToString("00");
    }

    public void adjustPresitge(int amount) {
        prestige += amount;
        uiManager.updatePrestigeText(prestige);
        // the goal ends the game once
        if (!gameOver && prestige >= endGameGoal) {
            gameOver = true;
            endGamePanel.SetActive(true);
            uiManager.hideUi();
            RestaurantConfetti.ShootConfetti();
        }
    }

    public void setItemInHat(Item item) {
        currentHatItem = item;
        if (item != Item.NONE) {
            GameObject hat = Instantiate(prefabManager.getPrefabFromItem(item), chef.transform.position + new Vector3(0, 3, 0), Quaternion.identity);
            hat.tag = "Hat";
            uiManager.setCurrentItemText(item);
        } else {
            uiManager.clearText();
        }
    }

    public void deleteHatItem() {
        Destroy(GameObject.FindGameObjectWithTag("Hat"));
        currentHatItem = Item.NONE;
        uiManager.clearText();
    }

    public void setFacingDirection(Vector3 direction) {
        currentFacingDirection = direction;
    }

    public void adjustCustomerRate(float rate) {
        customerRate = rate;
    }

    public void openedPurchaseMenu() {
        purchaseMenuOpen = true;
    }

    public void shutPurchaseMenu() {
        purchaseMenuOpen = false;
    }

    public void dayPassed() {
        if (!gameOver) {
            currentScore++;
        }
    }

    public string convertScoreToDays() {
        return currentScore == 1 ? "1 day" : currentScore + " days";
    }
}
