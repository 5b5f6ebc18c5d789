/*
 * Spins its object every frame. Starting at Start and then every changeRate seconds, it swaps its
 * mesh for the mesh of a random Item whose prefab is tagged "Food".
 */
using UnityEngine;

public class PokeFoodController : MonoBehaviour {

    public float spinSpeed;
    public float changeRate;

    private MeshFilter meshFilter;
    private PrefabManager prefabManager;

    void Awake() {
        prefabManager = GameObject.FindGameObjectWithTag("Managers").GetComponent<PrefabManager>();
        meshFilter = gameObject.GetComponent<MeshFilter>();
    }

    // Use this for initialization
    void Start() {
        InvokeRepeating("pickRandomItem", 0.0f, changeRate);
    }

    // Update is called once per frame
    void Update() {
        spinItem();
    }

    public void toggleShowingFood() {
        gameObject.SetActive(!gameObject.active);
    }

    /// <summary>
    /// Draws values from 0 up to but not including Item.Max, retrying until a "Food"-tagged prefab
    /// comes back; unmapped values return PrefabManager's fallback prefab.
    /// </summary>
    private void pickRandomItem() {

        while (true) {

            Item randomItem = (Item)Random.Range(0, (int)Item.Max);
            GameObject item = prefabManager.getPrefabFromItem(randomItem);
            if (item.CompareTag("Food")) {
                meshFilter.mesh = item.GetComponent<MeshFilter>().sharedMesh;
                break;
            }
        }
    }

    private void spinItem() {
        transform.Rotate(0, Time.deltaTime * spinSpeed, 0);
    }

}
