/*
 * Moves the chef one grid cell at a time and sends the player's use and pick-up presses to
 * whatever the chef is facing. moveChef snaps the chef onto the grid and raycasts one cell ahead.
 * If that cell is clear, it sets desiredPosition, and Update eases the chef and any hat item
 * toward it each frame. use and pickUp read the hat item from StateManager and ask PlayerManager's
 * raycast queries what lies in front. From that they pick the counter, oven, fryer, phone, trash
 * or order-counter action. turnChef stores the facing direction in StateManager, and every later
 * facing query reads it back.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public GameObject chef;
    /// <summary>
    /// Earliest Time.time at which moveChef accepts another step; each successful step sets it to
    /// now plus timeBetweenMoves.
    /// </summary>
    private float timeStamp;
    /// <summary>
    /// Multiplied by Time.deltaTime to form the Lerp fraction; e.g. 10 at 60 fps closes about a
    /// sixth of the remaining distance per frame.
    /// </summary>
    public float interpolationSpeed;
    /// <summary>
    /// Grid cell the chef eases toward; only Start and a successful moveChef change it.
    /// </summary>
    private Vector3 desiredPosition;
    private StateManager stateManager;
    private ItemManager itemManager;
    private SoundManager soundManager;
    private PlayerManager playerManager;

    //variables
    private Vector3 itemInHatHeight = new Vector3(0, 3f, 0);
    /// <summary>
    /// Cooldown in seconds between accepted steps; a blocked step does not start it.
    /// </summary>
    public float timeBetweenMoves;

    /// <summary>
    /// Awake runs before Start, so chef is already found when Start copies its position.
    /// </summary>
    void Awake() {
        chef = GameObject.FindGameObjectWithTag("Chef");
        stateManager = gameObject.GetComponent<StateManager>();
        itemManager = gameObject.GetComponent<ItemManager>();
        playerManager = gameObject.GetComponent<PlayerManager>();
        soundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();
    }

    // Use this for initialization
    void Start () {
        // Starting the target at the chef's own position keeps Update from moving anything until
        // the first moveChef.
        desiredPosition = chef.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // chef movement/interpolation to desired position
        chef.transform.position = Vector3.Lerp(chef.transform.position, desiredPosition, interpolationSpeed * Time.deltaTime);

        // item in chef hat
        if (itemManager.getItemInHat() != null) {
            // The item is lerped from 3 units above the chef's already-updated position toward 3
            // units above the target, so it rides slightly ahead. E.g. chef at x=0, target x=2,
            // fraction 0.1 puts the item at x=0.2.
            itemManager.getItemInHat().transform.position = Vector3.Lerp(chef.transform.position + itemInHatHeight, desiredPosition + itemInHatHeight, interpolationSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Presses during the cooldown are ignored entirely. A blocked step still turns the chef unless
    /// strafing. Facing right from (4,0,6) with a clear cell sets the target to (6,0,6).
    /// </summary>
    public void moveChef(Vector3 direction, bool strafe) {
        if (Time.time >= timeStamp) {
            // Snapping first makes both the raycast origin and the new target land on even grid
            // coordinates.
            bumpChef();

            if (!checkIfBlocked(direction)) {
                // Steps are 2 units, the same distance checkIfBlocked and every facing raycast
                // probe.
                desiredPosition = chef.transform.position + direction * 2;
                timeStamp = Time.time + timeBetweenMoves;
                soundManager.playMovementSound();
            }

            if (!strafe) {
                // Strafing skips the turn, so the facing direction and the object in front stay
                // unchanged while the chef slides sideways.
                turnChef(direction);
            }
        }
    }

    /// <summary>
    /// True when any collider lies within 2 units along the direction, whatever its tag; the
    /// direction is passed through this object's TransformDirection, not the chef's.
    /// </summary>
    private bool checkIfBlocked(Vector3 direction) {
        RaycastHit hit;
        if (Physics.Raycast(chef.transform.position, transform.TransformDirection(direction), out hit, 2.0f)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores the direction first because PlayerManager's raycasts read it from StateManager. Yaw
    /// is then forward 0, back 180, left -90 and right 90; any other vector is stored but leaves
    /// the model's rotation unchanged.
    /// </summary>
    public void turnChef(Vector3 direction) {
        //set desired rotation variables
        stateManager.setFacingDirection(direction);

        //set chef's direction model
        if (direction == Vector3.forward) {
            chef.transform.eulerAngles = new Vector3(0, 0, 0);
        } else if (direction == Vector3.back) {
            chef.transform.eulerAngles = new Vector3(0, 180, 0);
        } else if (direction == Vector3.left) {
            chef.transform.eulerAngles = new Vector3(0, -90, 0);
        } else if (direction == Vector3.right) {
            chef.transform.eulerAngles = new Vector3(0, 90, 0);
        }

    }

    /// <summary>
    /// COUNTER here means an empty counter item, so there is nothing on the counter to delete.
    /// Otherwise the faced counter must still exist, which pickUp has already checked.
    /// </summary>
    private void playerPickUpAction(Item counterItem) {
        // pick up item off of counter and place in hat
        stateManager.setItemInHat(counterItem);
        if (counterItem != Item.COUNTER) {
            CounterController counterController = playerManager.getFacingCounterController();
            counterController.deleteCurrentItem();
        }
    }

    /// <summary>
    /// Splits on ItemManager.isStandAloneItem. For other hat items it acts on a faced counter
    /// first, then an order counter, then an oven. For stand-alone items it either trashes them or
    /// places them in the free cell ahead.
    /// </summary>
    public void use() {
        Item itemInHat = stateManager.currentHatItem;
        if (!itemManager.isStandAloneItem(itemInHat)) {
            CounterController counterController = playerManager.getFacingCounterController();
            if (counterController != null) {
                // An occupied chopping station reacts only to an empty hat, which advances its
                // chopping; holding anything makes the press do nothing.
                if (itemManager.isOccupiedChoppingStation(counterController.currentItemHeld)) {
                    if (itemInHat == Item.NONE) {
                        playerManager.useOccupiedChoppingStation(counterController);
                    }
                } else {
                    // if the chef has chopped food, they can use it on a chopping board if they can on a counter
                    if (!itemManager.isChoppedFood(itemInHat) || counterController.currentItemHeld != Item.CHOPPING_STATION) {
                        if (counterController.currentItemHeld == Item.PHONE) {
                            playerManager.usePhone();
                        } else if (counterController.currentItemHeld == Item.TRASH_CAN) {
                            playerManager.useTrashCan();
                        } else if (playerManager.isFacingDeepFryer()) {
                            DeepFryerController deepFryerController = playerManager.getFacingDeepFryerController();
                            // OFF starts cooking whatever is in the hat, COOKING ignores the
                            // press, and DONE releases the food only to an empty hat.
                            switch (deepFryerController.cookingState) {
                                case CookingState.OFF:
                                    deepFryerController.startCookingItem(itemInHat);
                                    break;
                                case CookingState.COOKING:
                                    break;
                                case CookingState.DONE:
                                    if (itemInHat == Item.NONE) {
                                        deepFryerController.removeCookedFood();
                                    }
                                    break;
                            }
                        } else {
                            playerManager.useItem(counterController);
                        }
                    }
                }
            } else if (playerManager.getFacingOrderCounterController() != null) {
                OrderCounterController orderCounterController = playerManager.getFacingOrderCounterController();
                if (orderCounterController != null) {
                    orderCounterController.turnInItem();
                }
            } else if (playerManager.isFacingOven()) {
                OvenController ovenController = playerManager.getFacingOvenController();
                switch (ovenController.cookingState) {
                    case CookingState.OFF:
                        ovenController.startCookingItem(itemInHat);
                        break;
                    case CookingState.COOKING:
                        break;
                    case CookingState.DONE:
                        // The combination is computed before branching. An empty hat simply takes
                        // the cooked food out. A non-NONE combination consumes the oven's food and
                        // replaces the hat item. NONE with a full hat does nothing.
                        Item removalCombo = itemManager.ovenRemovalCombination(itemInHat, ovenController.finishedItem);
                        if (itemInHat == Item.NONE) {
                            ovenController.removeCookedFood();
                        } else if (removalCombo != Item.NONE) {
                            ovenController.removeFoodAndCombine();
                            // The old hat item is deleted before the combined item is set in its
                            // place.
                            stateManager.deleteHatItem();
                            stateManager.setItemInHat(removalCombo);
                        }
                        break;
                }
            }
        } else {
            // chef is holding standAloneObject
            if (playerManager.isFacingTrash()) {
                // if can be trashed
                if (itemManager.canItemBeTrashed(itemInHat)) {
                    playerManager.useTrashCan();
                }

            } else if (!checkIfBlocked(stateManager.currentFacingDirection)) {
                playerManager.setDownStandAloneItem(itemInHat);
            }
        }
    }

    /// <summary>
    /// With an empty hat, a counter holding nothing, a trash can or an oven is lifted whole as that
    /// item. A phone stays put, and any other contents go through playerPickUpAction. A faced oven
    /// is lifted only while OFF. A full hat turns the press into use().
    /// </summary>
    public void pickUp() {
        Item itemInHat = stateManager.currentHatItem;
        if (itemInHat == Item.NONE) {

            // if facing counter
            CounterController counterController = playerManager.getFacingCounterController();
            // An occupied chopping station falls through to the oven check, which finds no oven in
            // that cell, so the press does nothing.
            if (counterController != null && !itemManager.isOccupiedChoppingStation(counterController.currentItemHeld)) {

                Item counterItem = counterController.currentItemHeld;
                if (counterItem == Item.NONE) {
                    // The counter object is removed and COUNTER goes into the hat, so
                    // setDownStandAloneItem can later spawn it elsewhere.
                    counterController.deleteCounter();
                    stateManager.setItemInHat(Item.COUNTER);
                } else if (counterItem == Item.TRASH_CAN) {
                    counterController.deleteCounter();
                    stateManager.setItemInHat(Item.TRASH_CAN);
                } else if (counterItem != Item.PHONE) {
                    if (counterItem == Item.OVEN) {
                        counterController.deleteCounter();
                        stateManager.setItemInHat(Item.OVEN);
                    } else {
                        playerPickUpAction(counterItem);
                    }
                }

            } else if (playerManager.getFacingOvenController() != null) {
                // if facing oven
                OvenController ovenController = playerManager.getFacingOvenController();
                if (ovenController.cookingState == CookingState.OFF) {
                    ovenController.deleteOven();
                    // can be a normal or done oven
                    stateManager.setItemInHat(Item.OVEN);
                }
            }
        } else {
            use();
        }
    }

    /// <summary>
    /// Rounds all three axes, then pushes an odd x or z one unit the way the chef faces. E.g.
    /// (3.02,0,5.97) facing left becomes (3,0,6), then (2,0,6). Facing forward with odd x leaves x
    /// at 3.
    /// </summary>
    private void bumpChef() {
        // to the closest whole value, fix weird bug
        chef.transform.position = new Vector3(Mathf.RoundToInt(chef.transform.position.x), Mathf.RoundToInt(chef.transform.position.y), Mathf.RoundToInt(chef.transform.position.z));

        // Float % keeps the sign, so -3 % 2 is -1 and negative odd values are also adjusted.
        if (chef.transform.position.x % 2 != 0) {
            // adjust position towards direction
            if (stateManager.currentFacingDirection == Vector3.left) {
                chef.transform.position = chef.transform.position - Vector3.right;
            } else if (stateManager.currentFacingDirection == Vector3.right) {
                chef.transform.position = chef.transform.position + Vector3.right;
            }
        }

        if (chef.transform.position.z % 2 != 0) {
            // adjust position towards direction
            if (stateManager.currentFacingDirection == Vector3.forward) {
                chef.transform.position = chef.transform.position + Vector3.forward;
            } else if (stateManager.currentFacingDirection == Vector3.back) {
                chef.transform.position = chef.transform.position - Vector3.forward;
            }
        }
    }
}
