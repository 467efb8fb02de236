using UnityEngine;
using UnityEngine.UI;

public class gameover : MonoBehaviour {

    private SpawnEngine SpawnEngine;
    private Text text;

	// Use this for initialization
	void Start () {

        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
        text = GetComponent<Text>();
        text.text = "Blocks: " + SpawnEngine.BlockCount;
    }
	
	// Update is called once per frame
	void Update (){

        // Updated every frame to match the spawner's placed-block count.
        text.text = "Blocks: " + SpawnEngine.BlockCount;
    }
}
