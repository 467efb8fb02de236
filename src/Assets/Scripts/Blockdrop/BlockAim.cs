using UnityEngine;

/// <summary>
/// Keeps this marker one unit above the active floor, so it shows where the moving block must land.
/// </summary>
public class BlockAim : MonoBehaviour {

    private SpawnEngine SpawnEngine;
    
	// Use this for initialization
	void Start ()
    {
        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
        transform.position = SpawnEngine.ActiveFloorPosition;
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = new Vector3(SpawnEngine.ActiveFloorPosition.x, SpawnEngine.ActiveFloorPosition.y + 1f, SpawnEngine.ActiveFloorPosition.z);
    }
}
