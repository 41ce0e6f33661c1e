/*
 * Moves each "Hunter"-tagged animal toward one of two targets while DeerToTarget is set, and
 * handles it being shot. Update uses this object's index in the tagged array to choose its target
 * and speed, and ends the game when the animal comes within one unit of a target. Collisions
 * update a hit count shared by every instance and either kill the named animal or end the game.
 */
using UnityEngine;

public class DeerScript : MonoBehaviour {
	/// <summary>
	/// Static, so one assignment starts or stops every instance.
	/// </summary>
	public static bool DeerToTarget = false;
	public static int count=0;
	public Transform Target1;
	public Transform Target2;
	public GameObject[] DeerArr;
    private bool IsGO = false;
    public static IMove iMoveObj = null;
    void Start () 
	{
		// Statics outlive scene reloads, so each instance's Start resets them.
		count=0;
        IsGO = false;
        iMoveObj = FindObjectOfType<IMove>();
		DeerToTarget=false;

	}
	
	// Update is called once per frame
	void Update () 
    {
        
        if (DeerToTarget && !GameGUI.isGameOver && !GameGUI.isPause)
		{
	
			DeerArr=GameObject.FindGameObjectsWithTag("Hunter"); 
			for (int i = 0; i < DeerArr.Length; i++) 
			{
                // Each deer moves itself only, at the pace of its index.
                if (DeerArr[i] != gameObject)
                    continue;
                // Even indices head to Target1 and odd ones to Target2. Indices 0–1 move at 2
                // units per second, 2–3 at 1.5 and 4–5 at 1, so index 3 covers 0.03 units in a
                // 0.02 s frame. Index 6 or higher only turns.
                if (i % 2 == 0)
                {
                    DeerArr[i].transform.LookAt(Target1);                    
                    if (i == 0)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target1.position, Time.deltaTime * 2f);
                    else if (i == 2)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target1.position, Time.deltaTime * 1.5f);
                    else if (i == 4)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target1.position, Time.deltaTime * 1f);
                }
                else if (i % 2 == 1)
                {
                    DeerArr[i].transform.LookAt(Target2);
                    if (i == 1)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target2.position, Time.deltaTime * 2f);
                    else if (i == 3)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target2.position, Time.deltaTime * 1.5f);
                    else if (i == 5)
                        DeerArr[i].transform.position = Vector3.MoveTowards(DeerArr[i].transform.position, Target2.position, Time.deltaTime * 1f);
                }

			}

		}

        if (Vector3.Distance(Target1.position, this.transform.position) <= 1f || Vector3.Distance(Target2.position, this.transform.position) <= 1f && (!IsGO))
		{
            if (!GameGUI.isGamecomplete)
            {
                GameGUI.isGameOver = true;
                IsGO = true;
            }
		}
	}

	void OnCollisionEnter(Collision collision)
	{
        
        if (!GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && collision.gameObject.tag != "dirt")
        {
                count++;
                // count is shared across animals and reset only after a kill, so the kill needs
                // the first counted hit since the last kill.
                if (count == 1 && (GameGUI.AnimalName == this.gameObject.name))
                {
                    DeerToTarget = false;
                    if(this.gameObject.name == "BEAR")
                        animation.Play("4LegsDeath", PlayMode.StopAll);
                    else
                        animation.Play("death", PlayMode.StopAll);

                    // The two-second delay lets the death animation play before scoring.
                    Invoke("IsActive", 2);
                    count = 0;
                }
                else if(GameGUI.AnimalName != this.gameObject.name )
                {
                    Invoke("IsGameOver",2);
                }
      }
    }
    void IsGameOver()
    {
        if (!GameGUI.isGamecomplete)
        {
            GameGUI.isGameOver = true;
        }

    }

    void IsActive()
    {


        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<GameGUI>().scoreAdd();

        // Destroy takes effect at frame end, so the next line still runs. The coroutine runs on
        // GameGUI, which outlives this object.
        Destroy(this.gameObject,0);

        player.GetComponent<GameGUI>().StartCoroutine(Hit_Normal.WaitnIncrement());


    }


}
