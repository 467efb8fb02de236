/*
 * Each floor copies SpawnEngine.FloorCount when spawned, which SpawnEngine increments just before
 * instantiating it. Once BlockCount reaches that number, the floor publishes its own position as
 * ActiveFloorPosition. It destroys itself after MaxFloors+1 Fire1 presses.
 */
using UnityEngine;

public class FloorEngine : MonoBehaviour {

    private SpawnEngine SpawnEngine;
    public int MaxFloors;
    private int LifeTime;
    private int FloorCount;
    private Vector3 FloorPosition;
    private bool Activated = false;

    void Awake()
    {
        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
        FloorCount = SpawnEngine.FloorCount;
        FloorPosition = transform.position;
    }

    // Update is called once per frame
    void Update ()
    {
        if (Activated == false)
        {
            // The Activated latch keeps this floor from rewriting ActiveFloorPosition on every
            // frame it stays current.
            if (SpawnEngine.BlockCount == FloorCount)
            {
                FloorPosition = transform.position;
                SpawnEngine.ActiveFloorPosition = FloorPosition;
                Activated = true;
            }
        }
        if (Input.GetButtonDown("Fire1"))
        {
            if (LifeTime < MaxFloors)
            {
                LifeTime++;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
