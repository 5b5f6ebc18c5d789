/*
 * Reads the game scene's keys and gamepad: moves through the purchase menu while it is open,
 * otherwise moves the chef, uses, picks up, starts or ends the shift and toggles the recipes.
 */
using UnityEngine;

/// <summary>
/// Polls keys and gamepad axes each frame and routes them to one of two sets of actions, chosen by
/// StateManager.purchaseMenuOpen. In the purchase menu they step rows, switch tabs and confirm
/// through PurchasePanelManager; in the kitchen they move the chef, use, pick up, toggle the shift
/// and toggle the recipes. All references are fetched in Awake from components on the same object,
/// and nothing is read once StateManager.gameOver is set.
/// </summary>
public class InputManager : MonoBehaviour {

    private StateManager stateManager;
    private PlayerController playerController;
    private PurchasePanelManager purchasePanelManager;
    private ShiftManager shiftManager;
    private MenuManager menuManager;

    // the sticks move the menu once per push
    private bool verticalAxisInUse;
    private bool horizontalAxisInUse;

    void Awake() {
        stateManager = gameObject.GetComponent<StateManager>();
        playerController = gameObject.GetComponent<PlayerController>();
        purchasePanelManager = gameObject.GetComponent<PurchasePanelManager>();
        shiftManager = gameObject.GetComponent<ShiftManager>();
        menuManager = gameObject.GetComponent<MenuManager>();
    }

    void Update() {
        if (stateManager.gameOver) {
            return;
        }
        // decided once, so a key that opens or shuts the menu is not handled twice
        if (stateManager.purchaseMenuOpen) {
            purchaseMenuInput();
        } else {
            kitchenInput();
        }
    }

    private void purchaseMenuInput() {
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) {
            // Up steps the list by -1 and Down by +1, and the stick below follows the same signs.
            purchasePanelManager.adjustPanelPosition(-1);
        } else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) {
            purchasePanelManager.adjustPanelPosition(1);
        } else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
            // All four horizontal keys call increaseTabPosition, so left and right step the tab
            // the same way.
            purchasePanelManager.increaseTabPosition();
        } else if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0)) {
            purchasePanelManager.performPositionAction();
        }

        // controller
        float vertical = Input.GetAxisRaw("XboxVertMove");
        // A push counts once: the flag is set on the first nonzero frame and cleared only when the
        // axis reads exactly 0, so holding the stick steps just one row.
        if (vertical != 0) {
            if (!verticalAxisInUse) {
                purchasePanelManager.adjustPanelPosition(vertical > 0 ? -1 : 1);
                verticalAxisInUse = true;
            }
        } else {
            verticalAxisInUse = false;
        }

        if (Input.GetAxisRaw("XboxHorMove") != 0) {
            if (!horizontalAxisInUse) {
                purchasePanelManager.increaseTabPosition();
                horizontalAxisInUse = true;
            }
        } else {
            horizontalAxisInUse = false;
        }
    }

    private void kitchenInput() {
        bool strafe = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.JoystickButton4);
        float vertical = Input.GetAxisRaw("XboxVertMove");
        float horizontal = Input.GetAxisRaw("XboxHorMove");

        // moves read held keys, moveChef paces them
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) || vertical > 0) {
            playerController.moveChef(Vector3.forward, strafe);
        } else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S) || vertical < 0) {
            playerController.moveChef(Vector3.back, strafe);
        } else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || horizontal < 0) {
            playerController.moveChef(Vector3.left, strafe);
        } else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) || horizontal > 0) {
            playerController.moveChef(Vector3.right, strafe);
        }

        // Only one of these actions runs per frame, checked in the order use, pick up, shift,
        // recipes.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton0)) {
            playerController.use();
        } else if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.JoystickButton2)) {
            playerController.pickUp();
        } else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton7)) {
            shiftManager.toggleShift();
        } else if (Input.GetKeyDown(KeyCode.R) || Input.GetKeyDown(KeyCode.JoystickButton3)) {
            menuManager.toggleRecipes();
        }
    }
}
