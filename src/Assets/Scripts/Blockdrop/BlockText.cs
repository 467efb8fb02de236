using UnityEngine;

public class BlockText : MonoBehaviour {

    private SpawnEngine SpawnEngine;
    public TextMesh TextMesh;

	// Use this for initialization
	void Start ()
    {
        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
        // Shows the number this block will get once placed, one more than the count at spawn.
        TextMesh.text = "" + (SpawnEngine.BlockCount + 1);
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
