/*
 * Runs one play session. Start spawns from Resources the character saved in Game.current and hands
 * it to the camera. Until Space is pressed, Update only blinks the spacebar images; after that,
 * each frame handles the arrow keys, refreshes the score, record and coins, and checks for the
 * end. A fallen player gets the end window after 1.5 s. A living player is taken by the eagle when
 * the countdown runs out or after three unrecovered backward steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

//Controls the game scene flow
public class GameController : MonoBehaviour {

    [Tooltip("Player")]
    public GameObject player;                     //Player

    [Tooltip("Script that controls the player")]
    public PlayerController playerController;     //Script that controls the player

    [Tooltip("Script that controls the level")]
    public LevelGeneration levelGeneration;       //Script that controls the level

    [Tooltip("Text that will indicate the distance")]
    public Text distance;                         //Text that will indicate the distance

    [Tooltip("Text that will indicate the record of the player")]
    public Text record;                           //Text that will indicate the record of the player

    [Tooltip("Text that will indicate the number of coins that have the player")]
    public Text coins;                            //Text that will indicate the number of coins that have the player

    [Tooltip("Text that will indicate the record of the player in final screen")]
    public Text recordEndWindow;                  //Text that will indicate the record of the player in final screen

    [Tooltip("Text that will indicate the distance of the player in final screen")]
    public Text puntuationEndWindow;              //Text that will indicate the distance of the player in final screen

    [Tooltip("End window")]
    public GameObject endWindow;                  //End window

    public CameraFollow cameraFollow;             

    public Image title;                           
    public Image spacebarNotClicked;
    public Image spaceBarClicked;
    public Image coinsIcon;
    private SpawnEagle spawnEagleController;      //Script that spawns the eagle

    private float timeToEnd;                      //Counter   Wait for the player to falls
    /// <summary>
    /// Arrow whose press was handled and not yet released, or null; only its own release completes
    /// a move.
    /// </summary>
    private string keyPressed;                    //Current key pressed
    /// <summary>
    /// Seconds left before the eagle takes the player; starts at 9 and gains 3 on some forward
    /// steps, see addSeconds.
    /// </summary>
    private float timeAlive;                      //Counter
    /// <summary>
    /// Backward steps not yet made up by forward ones; ranges from 0 to 4, and 3 or more ends the
    /// run.
    /// </summary>
    private int keyDownTimes;
    private bool playing;                         
    private float timeSpaceBar;                   //Counter for blink the spacebar image
    private AudioSource audioSource;

    //Load the level
    IEnumerator LoadLevelAfterDelay(float delay, string scene)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log(scene);
        SceneManager.LoadScene(scene);
    }



    //Returns the key that is down
    private string keyIsDown()
    {
        // If several arrows go down in one frame, the first match wins in the order Up, Down,
        // Left, Right; null when none does.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            return "Up";
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            return "Down";
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            return "Left";
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            return "Right";
        }

        return null;
    }

    //Returns the key that is up
    private string keyIsUp()
    {
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            return "Up";
        }
        else if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            return "Down";
        }
        else if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            return "Left";
        }
        else if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            return "Right";
        }

        return null;
    }

    //Update the players stats
    private void updateUI()
    {
        distance.text = playerController.getScore().ToString();

        // The record is raised during the run, so a new best shows as soon as it is beaten.
        if (playerController.getScore() > Game.current.record)
        {
            Game.current.record = playerController.getScore();
        }

        record.text = "Max " + Game.current.record.ToString();

        // Whatever getCoinsCollected returns is added on every call: once per frame while playing,
        // plus once when Space starts the run.
        Game.current.coins += playerController.getCoinsCollected();
        coins.text = Game.current.coins.ToString();
    }

    //Controls the key events of the scene
    private void controlEventsScene()
    {
        string key = keyIsDown();

        // A press is handled only when no other arrow is held; presses made while one is held are
        // ignored.
        if (key != null && keyPressed == null)
        {
            keyPressed = key;
            playerController.startBending();

            float ypos = 0f;

            // The level supplies the height of the target row (next for Up, previous for Down,
            // same for Left and Right), and the player gets it before moving.
            if (key == "Up")
            {
                ypos = levelGeneration.getNextElement();
            }
            else if (key == "Down")
            {
                ypos = levelGeneration.getPreviousElement();
            }
            else
            {
                ypos = levelGeneration.getSameElement();
            }

            playerController.setYpos(ypos);
        }

        string keyUp = keyIsUp();

        // Release of the held key: only when startMoving accepts the move are the level, score and
        // counters updated.
        if (keyUp != null && this.keyPressed == keyUp)
        {
            this.keyPressed = null;

            if (this.playerController.startMoving(keyUp))
            {
                this.levelGeneration.keyIsPressed(keyUp);

                if (keyUp == "Up")
                {
                    // Score rises only when no backward steps are pending, checked before the
                    // decrement below. Example: Down, Up, Up gives keyDownTimes 1, 0, 0 and scores
                    // only on the second Up.
                    if(this.keyDownTimes == 0)
                        this.playerController.updateScore();

                    updateKeyDownTimes(true);
                    // Runs after the decrement, so the forward step that cancels the last backward
                    // one can already earn time.
                    addSeconds(3f);
                }
                else if (keyUp == "Down")
                {
                    updateKeyDownTimes(false);
                }
                else if (keyUp == "Left")
                {
                    this.cameraFollow.setDirection("Left");
                }
                else if (keyUp == "Right")
                {
                    this.cameraFollow.setDirection("Right");
                }
            }
        }
    }

    public void changeToMenu()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        StartCoroutine(LoadLevelAfterDelay(0.3f, "MainMenu"));
    }

    public  void retryGame()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        // Reloads the current scene by its name after 0.3 s.
        StartCoroutine(LoadLevelAfterDelay(0.3f, SceneManager.GetActiveScene().name));
    }

    // Use this for initialization
    void Start () {
        audioSource = transform.GetComponent<AudioSource>();
        // Game.current must already hold the chosen scene and character. The name picks the prefab
        // under Resources/Prefabs/Characters, and a name with no prefab makes Instantiate fail.
        string characterName = Game.current.charactersScene[Game.current.scenePos][Game.current.characterPos].name;
        this.player = Instantiate(Resources.Load("Prefabs/Characters/" + characterName)) as GameObject; //Instantiate the character
        this.player.name = characterName;
        this.player.transform.position = new Vector3(0, 1, -4);
        this.playerController = this.player.gameObject.GetComponent<PlayerController>();


        // The spawned character replaces the player and controller set in the inspector, and the
        // child CameraFollow is pointed at it.
        transform.GetComponentInChildren<CameraFollow>().player = this.player;
        this.spawnEagleController = this.GetComponent<SpawnEagle>();
        this.distance.text = 0.ToString();
        this.record.text = Game.current.record.ToString();
        this.coins.text = Game.current.coins.ToString();
        this.timeToEnd = 0;
        this.keyPressed = null;
        this.timeAlive = 9;
        this.keyDownTimes = 0;
        this.timeSpaceBar = 0;
        playing = false;

        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (playing)
        {
            this.controlEventsScene();
            this.updateUI();

            //Player has fallen into the void
            if (!this.playerController.isAlive())
            {
                this.timeToEnd += Time.deltaTime;
                this.cameraFollow.stopCamera(true);

                //Shows the end window
                if (this.timeToEnd >= 1.5)
                {
                    this.endWindow.SetActive(true);
                    this.puntuationEndWindow.text = this.distance.text;
                    this.recordEndWindow.text = Game.current.record.ToString();
                }
            }
            else
            {
                this.timeAlive -= Time.deltaTime;

                //The player must find an area before timeAlive ends if not the player is expelled from the level in this case
                //the eagle spawns
                if (this.timeAlive <= 0 || this.keyDownTimes >= 3)
                {
                    this.playerController.stopPlayer();
                    this.cameraFollow.stopCamera(true);
                    this.playerController.setAlive(false);
                    this.spawnEagleController.spawnEagle((int)this.player.transform.position.x, (int)this.player.transform.position.z + 48);
                }
            }
        }
        else
        {
            // Space starts the run: the title and prompt hide, the HUD shows, and updateUI fills
            // its texts.
            if(Input.GetKeyDown(KeyCode.Space))
            {
                playing = true;
                spaceBarClicked.gameObject.SetActive(false);
                spacebarNotClicked.gameObject.SetActive(false);
                title.gameObject.SetActive(false);
                this.updateUI();
                record.gameObject.SetActive(true);
                coins.gameObject.SetActive(true);
                coinsIcon.gameObject.SetActive(true);
                distance.gameObject.SetActive(true);

            }
            else
            {
                timeSpaceBar += Time.deltaTime;
                // Every 0.5 s both spacebar images flip; they alternate only if one starts active
                // and the other inactive.
                if(timeSpaceBar >= 0.5f)
                {
                    spaceBarClicked.gameObject.SetActive(!spaceBarClicked.IsActive());
                    spacebarNotClicked.gameObject.SetActive(!spacebarNotClicked.IsActive());
                    timeSpaceBar = 0f;

                }
            }
        }


    }

    private void updateKeyDownTimes(bool option)
    {
        // Step back: counts up while the value is at most 3, so it tops out at 4.
        if (!option)
        {
            if (keyDownTimes <= 3)
                keyDownTimes++;        }
        else
        {
            
            // Step forward: cancels one backward step, or sets the camera direction to Up when
            // none remain.
            if (keyDownTimes > 0)
                keyDownTimes--;
            else
                this.cameraFollow.setDirection("Up");
        }
        
    }

    //Add seconds to player
    private void addSeconds(float seconds)
    {
        // Example: 5.2 s becomes 8.2 s, but at 6.5 s, or with backward steps pending, nothing is
        // added, so a gain never lifts the countdown to 9 s.
        if (this.timeAlive < 6 && keyDownTimes == 0)
        {
            this.timeAlive += seconds;
        }
    }

    private void OnApplicationQuit()
    {
        GameSave.save();
        PlayerPrefs.DeleteAll();
    }
}
