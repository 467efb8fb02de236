/*
 * Keeps the camera trailing SpawnEngine.BlockPositionX along x at a fixed height of 0.125,
 * catching up at a rate that grows with the gap; any overshoot is snapped back.
 */
using UnityEngine;

public class CameraEngine : MonoBehaviour {

    private SpawnEngine SpawnEngine;
    public float CameraSpeed;
    private float Distance;

	// Use this for initialization
	void Start ()
    {
        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
        transform.position = new Vector3(SpawnEngine.BlockPositionX, 0.125f, 0);
    }
	
	// Update is called once per frame
	void Update ()
    {
        Distance = SpawnEngine.BlockPositionX - transform.position.x;

        if (transform.position.x < SpawnEngine.BlockPositionX)
        {
            // Below a gap of 1 the camera moves at the flat CameraSpeed, otherwise at gap times
            // CameraSpeed; with CameraSpeed 2, a gap of 3 gives 6 units per second.
            if (Distance * CameraSpeed < CameraSpeed)
            {
                transform.Translate(CameraSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                transform.Translate(Distance * CameraSpeed * Time.deltaTime, 0, 0);
            }
        }
        if(transform.position.x > SpawnEngine.BlockPositionX)
        {
            transform.position = new Vector3(SpawnEngine.BlockPositionX, 0.125f, 0);
        }
	}
}
