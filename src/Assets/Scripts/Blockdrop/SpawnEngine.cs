/*
 * Holds the shared game state and spawns everything: Start reads saved coins, highscore, ad
 * counter and upgrade levels from PlayerPrefs, turns the levels into coin rate, floor spread and
 * speed divider, then lays out the starting floors and the first block. Each Fire1 press while
 * running spawns the next block on the opposite side and one more floor ahead. BlockEngine and
 * FloorEngine read BlockCount, MoveDirection, SpeedDivider and ActiveFloorPosition and write
 * GameIsRunning, SpawningNewBlocks and ActiveFloorPosition. After a fail, Update shows the
 * game-over text, and the next press leads to an ad, a reload of Ingame or the Menu.
 */
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;

public class SpawnEngine : MonoBehaviour {

    [Header("")]
    [Header("________Block-Spawn-Settings________")]
    public GameObject BlockPrefab;
    public float BlockPositionX;
    public float BlockSpace;
    public float BlockPositionY;
    public float BlockPositionZ;
    public int BlockCount = 0;
    [Tooltip("true->backward")]
    public bool MoveDirection;
    private Vector3 BlockPosition;
    public bool GameIsRunning = true;
    [Header("________Floor-Spawn-Settings________")]
    [Header("")]
    public GameObject FloorPrefab;
    public float FloorPositionX;
    public float FloorPositionZ;
    public bool FloorSpawnDirection;
    private Vector3 FloorPosition;
    public float FloorPositionY;
    public int FloorsAtStart;
    public float MaxFloorOfset;
    public float MinFloorOfset;
    public float FloorOfset;
    [Header("_________Game-Values__________")]
    [Header("")]
    public int Highscore = 0;
    public Text HighscoreText;
    public Text BlucksText;
    public int Coins = 0;
    public int BlocksPerCoin;
    private int NextBlockWithCoin;
    public bool SpawningNewBlocks = true;
    private Object NewBlock;
    private Object NewFloor;
    public Text CoinText;
    public Text GameOverText;
    private float FailTime;
    public float SecondsAfterFail;
    private bool CountdownToFailText = false;
    private int GamesToAd;
    public int GamesPerAd;
    private bool AdShown = false;
    public int CountDownToStart;
    public int GameMode;
    public bool BlockIsGood;
    public float TextToResultionRatio;
    public int FloorCount = 0;
    public Vector3 ActiveFloorPosition;
    private int Upgrade1;
    private int Upgrade2;
    private int Upgrade3;
    private int Upgrade4;
    private int Upgrade5;
    float RandomDivider;
    public float SpeedDivider;

    // Use this for initialization
    void Start ()
    {
        Upgrade1 = PlayerPrefs.GetInt("Upgrade1");
        Upgrade2 = PlayerPrefs.GetInt("Upgrade2");
        Upgrade3 = PlayerPrefs.GetInt("Upgrade3");
        Upgrade4 = PlayerPrefs.GetInt("Upgrade4");
        Upgrade5 = PlayerPrefs.GetInt("Upgrade5");
        GamesToAd = PlayerPrefs.GetInt("GamesToAd");
        Coins = PlayerPrefs.GetInt("Coins");
        CoinText.text = "Coins:" + Coins;
        Highscore = PlayerPrefs.GetInt("Highscore");
        HighscoreText.text = "Highscore:" + Highscore;

        // With no default case, level 0 or any level above 6 leaves BlocksPerCoin at its
        // serialized value; level 4 means a coin every 10 blocks.
        switch (Upgrade1)
        {
            case 1:
                BlocksPerCoin = 17;
                break;
            case 2:
                BlocksPerCoin = 15;
                break;
            case 3:
                BlocksPerCoin = 13;
                break;
            case 4:
                BlocksPerCoin = 10;
                break;
            case 5:
                BlocksPerCoin = 5;
                break;
            case 6:
                BlocksPerCoin = 1;
                break;
        }

        // RandomDivider narrows the random floor z range used in Update: level 3 gives 0.7, so
        // floors land within ±0.28 instead of ±0.4.
        switch (Upgrade2)
        {
            case 1:
                RandomDivider = 0.9f;
                break;
            case 2:
                RandomDivider = 0.8f;
                break;
            case 3:
                RandomDivider = 0.7f;
                break;
            case 4:
                RandomDivider = 0.6f;
                break;
            case 5:
                RandomDivider = 0.5f;
                break;
            case 6:
                RandomDivider = 0.3f;
                break;
            default:
                RandomDivider = 1f;
                break;
        }

        // SpeedDivider must be set before the first block is instantiated below, since
        // BlockEngine.Awake copies it at spawn; level 5 gives 0.5.
        switch (Upgrade3)
        {
            case 1:
                SpeedDivider = 0.9f;
                break;
            case 2:
                SpeedDivider = 0.8f;
                break;
            case 3:
                SpeedDivider = 0.7f;
                break;
            case 4:
                SpeedDivider = 0.6f;
                break;
            case 5:
                SpeedDivider = 0.5f;
                break;
            case 6:
                SpeedDivider = 0.3f;
                break;
            default:
                SpeedDivider = 1f;
                break;
        }

        // The first coin target is one full BlocksPerCoin away.
        NextBlockWithCoin = BlocksPerCoin;
        // The first block starts on the negative z side when MoveDirection is true, the same side
        // rule used for every later block in Update.
        if (MoveDirection == true)
        {
            BlockPosition = new Vector3(BlockPositionX, BlockPositionY, -BlockPositionZ);
        }
        else
        {
            BlockPosition = new Vector3(BlockPositionX, BlockPositionY, BlockPositionZ);
        }
        // The first floor sits at -FloorPositionZ with FloorCount 0, so it is the active floor
        // while BlockCount is 0.
        FloorPosition = new Vector3(FloorPositionX, FloorPositionY, -FloorPositionZ);
        NewFloor = Instantiate(FloorPrefab, FloorPosition, Quaternion.identity);

        // Each starting floor is 0.5 further along x and gets the next FloorCount, so the row of
        // floors runs FloorsAtStart ahead of the blocks.
        for (int i = 0; i < FloorsAtStart; i++)
        {
            FloorPositionX = FloorPositionX + 0.5f;
            if (FloorSpawnDirection == true)
            {
                FloorPosition = new Vector3(FloorPositionX, FloorPositionY, -FloorPositionZ);
            }
            else
            {
                FloorPosition = new Vector3(FloorPositionX, FloorPositionY, FloorPositionZ);
            }
            FloorCount++;
            NewFloor = Instantiate(FloorPrefab, FloorPosition, Quaternion.identity);
        }
        NewBlock = Instantiate(BlockPrefab, BlockPosition, Quaternion.identity);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The ad counter is re-read every frame because the game-over branch writes it to
        // PlayerPrefs.
        GamesToAd = PlayerPrefs.GetInt("GamesToAd");

        if (GameMode == 0)
        {
            if (GameIsRunning == true)
            {
                if (SpawningNewBlocks == true)
                {
                    if (Input.GetButtonDown("Fire1"))
                    {
                        // Flipping before computing the position makes consecutive blocks start on
                        // opposite z sides; the new block's Awake reads this flipped value.
                        MoveDirection = !MoveDirection;
                        BlockPositionX = BlockPositionX + BlockSpace;
                        if (MoveDirection == true)
                        {
                            BlockPosition = new Vector3(BlockPositionX, BlockPositionY, -BlockPositionZ);
                        }
                        else
                        {
                            BlockPosition = new Vector3(BlockPositionX, BlockPositionY, BlockPositionZ);
                        }
                        NewBlock = Instantiate(BlockPrefab, BlockPosition, Quaternion.identity);
                        // BlockCount and FloorCount both rise by one per press, keeping the newest
                        // floor FloorsAtStart steps ahead of the block count that will activate
                        // it.
                        BlockCount++;
                        BlucksText.text = "Blucks:" + BlockCount;
                        FloorPositionX = FloorPositionX + 0.5f;
                        // Unlike the starting floors, new floors get a random z, for example
                        // within ±0.4 at upgrade level 0.
                        FloorPosition = new Vector3(FloorPositionX, FloorPositionY, Random.Range(-0.4f * RandomDivider, 0.4f * RandomDivider));
                        FloorCount++;
                        NewFloor = Instantiate(FloorPrefab, FloorPosition, Quaternion.identity);
                    }
                }
            }
            else
            {
                // The latch fixes FailTime once, SecondsAfterFail after the first game-over frame.
                if (CountdownToFailText == false)
                {
                    FailTime = Time.time + SecondsAfterFail;
                    CountdownToFailText = true;
                }
                if (Time.time >= FailTime)
                {
                    GameOverText.text = "GAME OVER";
                    // The text grows by about 300 points per second, for example 5 per frame at 60
                    // fps, and is clamped at 100.
                    if (GameOverText.fontSize < 100)
                    {
                        GameOverText.fontSize = GameOverText.fontSize + Mathf.RoundToInt(300 * Time.deltaTime);
                    }
                    if (GameOverText.fontSize > 100)
                    {
                        GameOverText.fontSize = 100;
                    }
                    if (Input.GetButtonDown("Fire1"))
                    {
                        // When the counter has reached 0, an ad is shown if one is ready and the
                        // counter resets to GamesPerAd; if no ad is ready, the counter stays 0 and
                        // Ingame reloads. Otherwise the counter drops by one and Menu loads.
                        if (GamesToAd == 0)
                        {
                            if (Advertisement.IsReady())
                            {
                                Advertisement.Show();
                                PlayerPrefs.SetInt("GamesToAd", GamesPerAd);
                                AdShown = true;
                            }
                            else
                            {
                                PlayerPrefs.SetInt("GamesToAd", 0);
                                SceneManager.LoadScene("Ingame");
                            }
                            
                        }
                        else
                        {
                            PlayerPrefs.SetInt("GamesToAd", GamesToAd - 1);
                            SceneManager.LoadScene("Menu");
                        }
                    }
                }
            }
            // Equality works because BlockCount rises by exactly one per press; with BlocksPerCoin
            // 15, coins come at 15, 30 and 45, each saved at once.
            if (BlockCount == NextBlockWithCoin)
            {
                Coins++;
                NextBlockWithCoin = NextBlockWithCoin + BlocksPerCoin;
                PlayerPrefs.SetInt("Coins", Coins);
                CoinText.text = "Coins:" + Coins;
            }

            // Comparing with the stored value saves the highscore the moment it is passed, not at
            // game end.
            if (BlockCount > PlayerPrefs.GetInt("Highscore"))
            {
                Highscore = BlockCount;
                PlayerPrefs.SetInt("Highscore", Highscore);
                HighscoreText.text = "Highscore:" + Highscore;
            }
            // After an ad, Menu loads on the first frame the ad is no longer showing.
            if (AdShown == true)
            {
                if (Advertisement.isShowing == false)
                {
                    SceneManager.LoadScene("Menu");
                    AdShown = false;
                }
            }
            
        }
        print(RandomDivider);
    }
}
