/*
 * Runs one round of the hunting game. It sets up the scene from the saved "Env", "Sound" and
 * "Mode" preferences, activates one group of animals, and places the player at that group's spawn
 * point. Each frame it counts kills against the target, switches between the pause, game-over and
 * complete states, and shows an ad the first time each state is reached. Other scripts talk to it
 * through the public static flags, the static hunted and timeSinceKill counters, and scoreAdd.
 * OnGUI draws the HUD or the menu that matches whichever flags are set.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameGUI : MonoBehaviour {
    public Texture2D pauseDB;
    public Texture2D GameOverDB;
    public Texture2D GameCompleteDB;  
    public Texture2D ScoreBG;
    private Texture2D texHeartShoot;
    private Texture2D texHeadShoot;    
    private Texture2D texGameOver;    
        
    /// <summary>
    /// These static flags are shared with other scripts. Static fields keep their values across
    /// scene loads, so Start and the menu buttons clear them before a round begins.
    /// </summary>
    public static bool isHitEnv;    
    public static bool isHitAnimal;        
    public static bool showHeadShoot;
    public static bool showHeartShoot;
    public static bool isPause;
    public static bool isGameOver;
    public static bool isGamecomplete;
    /// <summary>
    /// One-shot guards so that the game-over ad and the completion ad each fire only once per
    /// instance, not on every frame while the state holds.
    /// </summary>
    bool OverOnce;
    bool completeOnce;

    public GUISkin guiSkin;
    /// <summary>
    /// Index into AnimalToHunt or AnimalToAttack. Each group of nine indices (0–8, 9–17, 18–26)
    /// shares one spawn point.
    /// </summary>
    int randAnimal;


    public GameObject[] AnimalToHunt;
    public GameObject[] AnimalToAttack;
    //Animals end
    //Environment
    public GameObject[] Elephent;
    public GameObject environment1;
    public GameObject environment2;
    int blinkTime;
    //Environment
    public static int hunted;
    public int target = 3;
    /// <summary>
    /// Name of the chosen animal, shown in the blinking "Target:" label.
    /// </summary>
    static public string AnimalName = "abc";
    //Animal position
    Vector3 pos1;
    Vector3 pos2;
    Vector3 pos3;  
    //Animal position
    //WeapnName
    public GameObject shotgun;
    public GameObject sniper;
    //WeapnName
    bool playerCharacterMotor;
    
		void Awake() {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");	
			playerCharacterMotor = true;
      // Reset here because static fields survive Application.LoadLevel, so a restarted round would
      // otherwise keep the old kill count.
      hunted=0;
     
      target = 3;

      //Environment
      if (PlayerPrefs.GetString("Env") == "Jungle")
      {
          environment1.SetActive(true);
          environment2.SetActive(false);         
          RenderSettings.skybox = Resources.Load("junglesky/MEP_Sky_03") as Material;
      }
      else if (PlayerPrefs.GetString("Env") == "Snow")
      {
          environment1.SetActive(false);
          environment2.SetActive(true);
          RenderSettings.fogColor = new Color(0.68f, 0.68f, 0.68f, 1f);
          RenderSettings.skybox = Resources.Load("snowsky/MEP_Sky_01") as Material;
      }
      //Environment
           
          //Hit
          isHitEnv = false;         
          //Hit
            if (PlayerPrefs.GetString("Sound") == "enabled")
            {
                AudioListener.pause = false;
            }
            if (PlayerPrefs.GetString("Sound") == "muted")
            {
                AudioListener.pause = true;
            }
        }
    void Start () {
        // Fetch unused ads
        AdsManager.LoadAdmobInterstitial();
        AdsManager.CancelAdmobInterstitial();
        pos1 = new Vector3( 206.61f, -37.76f, 280.93f);
        pos2 = new Vector3(413, 32.23f, 373.68f);
        pos3 = new Vector3( 42.5f,  -9.73f, 37.21f);
        isPause = false;
        isGameOver = false;
        isGamecomplete = false;       
        // Font size scales with the shorter screen side, using integer division. For example,
        // 1920x1080 gives 1080 / 30 = 36.
        guiSkin.customStyles[0].fontSize = GetFontSize(30); 
        //Heads hot heart shot
        texHeadShoot = Resources.Load("Headshot") as Texture2D;
        texHeartShoot = Resources.Load("heart_shot") as Texture2D;
        //Heads hot heart shot
        SelectAnimal();
     
        showHeadShoot = false;
        showHeartShoot = false;
	}
    float motorTime;
    public static float timeSinceKill;
    void Update() {
        //counter
        if (timeSinceKill < 2)
        {
            timeSinceKill += Time.deltaTime;
        }
        //counter
       if(playerCharacterMotor){
            motorTime = motorTime + Time.deltaTime;
            // After 4 seconds the CharacterMotor on this object is disabled once, and the flag
            // stops this check from running again.
            if (motorTime >4)
            {
                playerCharacterMotor = false;
                gameObject.GetComponent<CharacterMotor>().enabled = false;
            }
        }
      
      // Checked every frame, so reaching target kills sets the complete flag on the next Update
      // after the kill.
      if (hunted >= target)
      {
            isGamecomplete = true;
      }
        
        // Escape toggles pause only during active play, so it cannot reopen the pause menu over
        // the game-over or complete screens.
        if (Input.GetKeyUp(KeyCode.Escape) && !isGameOver && !isGamecomplete)
        {
            isPause = !isPause;
            //show ad when ever player pause
            if(isPause){
                CallUnityAd.showUnityAd();
            }
            //show ad when ever player pause
        }      
        //show ad when ever gameover
		if(isGameOver && !OverOnce){
            OverOnce = true;
			CallUnityAd.showUnityAd();
		}
        
        //show ad when ever gamecomple
        if(isGamecomplete && !completeOnce){
            completeOnce = true;
            //call ads
            AdsManager.ShowAdmobInterstitial();
        }        
    }
    /// <summary>
    /// Chooses a random animal and enables only the group of nine that contains it. It sets
    /// AnimalName and moves the player to that group's spawn point, using fixed alternative points
    /// in Snow. In either mode, an index of 27 or higher matches no branch, so nothing is placed
    /// and AnimalName keeps its old value. A "Mode" other than "Hunting" or "Attack" changes only
    /// DeerToTarget.
    /// </summary>
    void SelectAnimal()
    {
        if (PlayerPrefs.GetString("Mode") == "Hunting") // Hunting Mode
        {
          
            // deactivate all attack animals
            for (int i = 0; i < AnimalToAttack.Length; i++)
            {
                AnimalToAttack[i].SetActive(false);
            }
            for (int i = 0; i < Elephent.Length; i++)
            {
                Elephent[i].SetActive(false);
             }
          //FOR HUNTING
            randAnimal = Random.Range(0, AnimalToHunt.Length);
         // Control
            if (randAnimal >= 0 && randAnimal < 9)
            {
                // Outside Snow, each group turns on the elephent whose index matches the group: 0,
                // 1 or 2.
                if (PlayerPrefs.GetString("Env") != "Snow")
                {
                    Elephent[0].SetActive(true);
                }
                 print("env is _____" + PlayerPrefs.GetString("Env") + "The pos is "+ pos1);
                if (PlayerPrefs.GetString("Env") != "Snow")
                {
                    transform.position = pos1;
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 25, transform.rotation.z, 100);
                }
                else
                {
                    transform.position = new Vector3(85f, 1.7f, 231f);
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 25, transform.rotation.z, 100);
                }            
                

              // AnimalName comes from the chosen index, while all nine animals in its group are
              // activated. The whole group is visible, but the label names only one.
              AnimalName = AnimalToHunt[randAnimal].name;
                for (int i = 0; i < AnimalToHunt.Length; i++)
                {
                    if (i < 9)
                    {
                        AnimalToHunt[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToHunt[i].SetActive(false);
                    }

                }
            }
            else if(randAnimal >=9 && randAnimal < 18)
            {
                if (PlayerPrefs.GetString("Env") != "Snow")
                {
                    Elephent[1].SetActive(true);
                }
                
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    transform.position = new Vector3(400f, 0.1f, 316.87f);
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 300, transform.rotation.z, 100);
                }
                else
                {
                    transform.position = pos2;
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 260.0295f, transform.rotation.z, 100);
                }
                AnimalName = AnimalToHunt[randAnimal].name;
                for (int i = 0; i < AnimalToHunt.Length; i++)
                {
                    // Same pattern as the first group: only indices 9–17 stay active and every
                    // other hunt animal is switched off.
                    if (i >= 9 && i<18)
                    {
                        AnimalToHunt[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToHunt[i].SetActive(false);
                    }

                }
            }
            else if (randAnimal >= 18 && randAnimal < 27)
            {
                 print("env is _____"+PlayerPrefs.GetString("Env")+"The pos is " + pos3);
                if (PlayerPrefs.GetString("Env") != "Snow")
                {
                    Elephent[2].SetActive(true);
                }         
                if (PlayerPrefs.GetString("Env") != "Snow")
                {
                    transform.position = pos3;
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y - 120, transform.rotation.z, 100);
                }
                else
                {
                    transform.position = new Vector3(197.45f, 12.76f, 63f);
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y - 120, transform.rotation.z, 100);
                }
                
                AnimalName = AnimalToHunt[randAnimal].name;
                for (int i = 0; i < AnimalToHunt.Length; i++)
                {
                    // Only indices 18–26 stay active. Any elements beyond 26 are switched off here
                    // too.
                    if (i >= 18 && i < 27)
                    {
                        AnimalToHunt[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToHunt[i].SetActive(false);
                    }

                }
            }

        } // end hunting mode
        else if(PlayerPrefs.GetString("Mode") == "Attack")    // Attacking  mode
        {
            // deactivate all hunting animals
            for (int i = 0; i < AnimalToHunt.Length; i++)
            {
                AnimalToHunt[i].SetActive(false);
            }
            for (int i = 0; i < Elephent.Length; i++)
            {
                Elephent[i].SetActive(false);
            }
            // deactivate all hunting animals
               // snow Handling
            if (PlayerPrefs.GetString("Env") == "Snow")
            {
                randAnimal = Random.Range(0, AnimalToAttack.Length);
                while (randAnimal == 0 || randAnimal == 1 || randAnimal == 2 || randAnimal == 9 || randAnimal == 10 || randAnimal == 11 || randAnimal == 18 || randAnimal == 19 || randAnimal == 20)
                {
                    randAnimal = Random.Range(0, AnimalToAttack.Length);
                }            
            }
            else if (PlayerPrefs.GetString("Env") == "Jungle")
            {
                randAnimal = Random.Range(0, AnimalToAttack.Length);
            }
            // snow Handling
            // pos 1

            if (randAnimal >= 0 && randAnimal < 9)
            {
                print("env is _____" + PlayerPrefs.GetString("Env") + "The pos is " + pos1);
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    transform.position = new Vector3(85f, 1.7f, 231f);
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 25, transform.rotation.z, 100);
                }
                else
                {
                    transform.position = pos1;
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 25, transform.rotation.z, 100);
                }

                
                AnimalName = AnimalToAttack[randAnimal].name;
                for (int i = 0; i < AnimalToAttack.Length; i++)
                {
                    if (i < 9 )
                    {
                        AnimalToAttack[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToAttack[i].SetActive(false);
                    }

                }
                // In Snow, element 0 is switched off again after its group has been enabled.
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    AnimalToAttack[0].SetActive(false);
                }
            }
                // pos 1
                // pos 2
            else if (randAnimal >=9 && randAnimal < 18)
            {
                print("env is _____" + PlayerPrefs.GetString("Env") + "The pos is " + pos2);
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    transform.position = new Vector3(399.33f, -0.67f, 310.73f);
                }
                else
                {
                    transform.position = pos2;
                }
                transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 300, transform.rotation.z, 100);


                AnimalName = AnimalToAttack[randAnimal].name;
                for (int i = 0; i < AnimalToAttack.Length; i++)
                {
                    if (i >= 9 && i < 18)
                    {
                        AnimalToAttack[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToAttack[i].SetActive(false);
                    }

                }
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    AnimalToAttack[3].SetActive(false);
                }
             
            }
            //pos 2
            //pos 3
            else if (randAnimal >= 18 && randAnimal < 27)
            {
                print("env is _____" + PlayerPrefs.GetString("Env") + "The pos is " + pos3);
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    transform.position = new Vector3(197.45f, 12.76f, 63f);
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y - 120, transform.rotation.z, 100);
                }
                else
                {
                    transform.position = pos3;
                    transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y - 120, transform.rotation.z, 100);
                }

                AnimalName = AnimalToAttack[randAnimal].name;
                for (int i = 0; i < AnimalToAttack.Length; i++)
                {
                    if (i >= 18 && i < 27)
                    {
                        AnimalToAttack[i].SetActive(true);
                    }
                    else
                    {
                        AnimalToAttack[i].SetActive(false);
                    }

                }
                if (PlayerPrefs.GetString("Env") == "Snow")
                {
                    AnimalToAttack[6].SetActive(false);
                }
            }
            //pos 3
        } // end attack mode
        // Runs after both modes, and also when Mode matches neither of them.
        DeerScript.DeerToTarget = false;
    }
    // scoreadd
    public void  scoreAdd() {
      // Debounces kills: a second call within 0.1 s of the last counted kill is ignored. For
      // example, two hits 0.05 s apart add 1, not 2. timeSinceKill is reset here and grows in
      // Update.
      if (timeSinceKill > 0.1f)
      {
          timeSinceKill = 0;
          hunted++;
      }
    }
   
    //scoreAdd
    void OnGUI()
    {
        GUI.skin = guiSkin;

        // Both shot banners use the same rectangle. If both flags are set, the heart-shot image is
        // drawn over the head-shot one.
        if (showHeadShoot)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.2f, Screen.width * 0.16f, Screen.height * 0.08f), texHeadShoot);
        }
        if (showHeartShoot)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.2f, Screen.width * 0.16f, Screen.height * 0.08f), texHeartShoot);
        }

        // The HUD and the pause button appear only during active play. Each end state shows its
        // own panel below instead.
        if (!isPause && !isGameOver && !isGamecomplete)
        {
            // Both sides of this rect are scaled by Screen.width, so the pause button stays
            // square.
            if (GUI.Button(new Rect(Screen.width * 0.91f, Screen.height * 0.12f, Screen.width * 0.07f, Screen.width * 0.07f), string.Empty, guiSkin.customStyles[17]))
            {
                isPause = true;
            }

          
            // Truncates time to whole seconds, so the target banner shows during even seconds and
            // hides during odd ones. For example, at 0–0.99 s it is shown and at 1–1.99 s it is
            // hidden.
            blinkTime = (int)Time.time;
            if (blinkTime % 2 == 0)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.41f, Screen.height * 0.12f, Screen.width * 0.2f, Screen.height * 0.1f), ScoreBG);
                GUI.Label(new Rect(Screen.width * 0.435f, Screen.height * 0.155f, Screen.width * 0.16f, Screen.height * 0.1f), "Target: " + AnimalName, guiSkin.customStyles[0]);  
            }

            GUI.DrawTexture(new Rect(Screen.width * 0.04f, Screen.height * 0.12f, Screen.width * 0.2f, Screen.height * 0.1f), ScoreBG);
            GUI.Label(new Rect(Screen.width * 0.055f, Screen.height * 0.155f, Screen.width * 0.16f, Screen.height * 0.1f), "Target " + hunted + "/" + target, guiSkin.customStyles[0]);
        }
        // pause
        if (isPause)
        {
			
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), pauseDB);
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[18]))
            {
                isPause = false; 
            }           

            if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[19]))
            {
                // The flag is cleared before reloading because static state outlives the scene
                // load.
                isPause = false;
                // Reloads the current scene to restart the round.
                Application.LoadLevel(Application.loadedLevel);
            }

            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[20]))
            {
                isPause = false;
                // Loads build index 1, the scene the game returns to on quitting a round.
                Application.LoadLevel(1);
            }
        }
        // pause

        // GAMEOVER
        if (isGameOver)
        {          
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), GameOverDB);
                 
            // Retry and quit work like the matching pause buttons, but they clear isGameOver
            // instead.
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[19])) 
            {               
                
                isGameOver = false;
                Application.LoadLevel(Application.loadedLevel);
            }

            if (GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[20])) 
            {
                
                isGameOver = false;
                Application.LoadLevel(1);
            }           
        }
        // GAMEOVER
        // GAMECOMPLETE
        if (isGamecomplete)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), GameCompleteDB);
            // The only button on the complete screen clears the flag and loads scene 1.
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.2f), string.Empty, guiSkin.customStyles[21]))
            {
                isGamecomplete = false;
                Application.LoadLevel(1);
            }
        }
        // GAMECOMPLETE
    }
    int GetFontSize(int Ratio)
    {
        // The result is in pixels; Ratio must not be 0.
        return (Mathf.Min(Screen.width, Screen.height) / Ratio);
    } 
}
