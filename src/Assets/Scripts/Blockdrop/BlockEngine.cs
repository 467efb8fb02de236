/*
 * Drives one dropped block: it slides back and forth along z between MinimumMove and MaximumMove,
 * speeding up as SpawnEngine.BlockCount grows, until the first Fire1 press freezes it. If it stops
 * more than 0.251 from the active floor's z, it falls under physics and stops the game through
 * flags on SpawnEngine. Its settings are copied from SpawnEngine in Awake, which runs inside
 * SpawnEngine's Instantiate call, so each block takes the direction and speed divider current at
 * its spawn.
 */
using UnityEngine;

public class BlockEngine : MonoBehaviour {

    [Header("________BLOCK-Settings________")]
    [Header("")]
    public float Speed;
    public float SpeedMultiplier;
    public float MaximumMove;
    public float MinimumMove;
    public float FailHeight;
    public int MaximumBlocksInGame;

    [Header("_________BLOCK-Values_________")]
    [Header("")]
    public bool MoveDirection;
    private AudioSource Audio;
    private float SpeedDivider;
    private bool BlockIsActive = true;
    private bool BlockHasFailed = false;
    private Rigidbody RigidBody;
    private SpawnEngine SpawnEngine;
    private FloorEngine FloorEngine;
    private int DestroyCount = 0;
    private Vector3 BlockPosition;
    public float FloorWith;
    public float FloorPositionZ;
    private float LastBlockPositionZ;
    private bool BlockIsGood;
    private float ActiveFloorPositionZ;

    /// <summary>
    /// SpeedMultiplier is scaled once here, so a divider of 0.5 halves how fast the speed rises per
    /// block.
    /// </summary>
    void Awake()
    {
        Audio = GetComponent<AudioSource>();
        SpawnEngine = GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>(); ;
        RigidBody = GetComponent<Rigidbody>();
        SpeedDivider = SpawnEngine.SpeedDivider;
        BlockIsGood = SpawnEngine.BlockIsGood;
        MoveDirection = SpawnEngine.MoveDirection;
        SpeedMultiplier = SpeedMultiplier * SpeedDivider;
    }
	// Update is called once per frame
	void Update ()
    {
        // DestroyCount counts this block's own press plus every later press; with
        // MaximumBlocksInGame 10 the block is removed after nine more drops.
        if(DestroyCount == MaximumBlocksInGame)
        {
            Destroy(gameObject);
        }
        
        // Speed grows linearly with score: a multiplier of 0.05 and 20 blocks give 0.05*20+1 = 2
        // units per second.
        Speed = SpeedMultiplier * SpawnEngine.BlockCount + 1;

        if (BlockIsActive == true)
        {
            if(Input.GetButtonDown("Fire1"))
            {
                Audio.Play();
                // A miss on either side by more than 0.251 turns on gravity and leaves kinematic
                // mode so the block falls, and clears both SpawnEngine flags, which ends spawning
                // and starts SpawnEngine's game-over path.
                if (transform.position.z < SpawnEngine.ActiveFloorPosition.z - 0.251f)
                {
                    print(transform.position.z);
                    BlockHasFailed = true;
                    SpawnEngine.SpawningNewBlocks = false;
                    RigidBody.useGravity = true;
                    RigidBody.isKinematic = false;
                    SpawnEngine.GameIsRunning = false;
                }
                if (transform.position.z > SpawnEngine.ActiveFloorPosition.z + 0.251f)
                {
                    print(transform.position.z);
                    BlockHasFailed = true;
                    SpawnEngine.SpawningNewBlocks = false;
                    RigidBody.useGravity = true;
                    RigidBody.isKinematic = false;
                    SpawnEngine.GameIsRunning = false;
                }
                if (BlockIsActive == true)
                {
                    BlockIsActive = false;
                }
                DestroyCount++;
            }
        }
        else if (Input.GetButtonDown("Fire1"))
        {
            DestroyCount++;
        }
        // While active the block bounces: reaching a limit clamps z to that limit and reverses the
        // direction.
        if (BlockIsActive == true)
        {
            if (MoveDirection == true)
            {
                if (transform.position.z < MaximumMove)
                {
                    transform.Translate(0, 0, Speed * Time.deltaTime);
                }
                else
                {
                    BlockPosition = new Vector3(transform.position.x, transform.position.y, MaximumMove);
                    transform.position = BlockPosition;
                    MoveDirection = false;
                }

            }
            else
            {
                if (transform.position.z >= MinimumMove)
                {
                    transform.Translate(0, 0, -Speed * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, MinimumMove);
                    MoveDirection = true;
                }
            }
        } 
    }
}
