/*
 * Runs a group of animals tagged "Attack" that turn on the player once one of them is shot. The
 * first qualifying hit on an animal decides the outcome. If its name matches GameGUI.AnimalName,
 * the whole group starts running and Update sends that animal at the player and the rest at
 * Target1. Otherwise every animal plays its death animation and the game ends three seconds later.
 * A second hit kills the animal and IsActive scores it. AttackToTarget and count are static, so
 * every instance shares them, and Start resets both.
 */
using UnityEngine;

public class AttackScript : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance. A matching first hit or IsActive sets it true, and a mismatched
    /// first hit or a second hit sets it false.
    /// </summary>
    public static bool AttackToTarget;
    public Transform player;
	public Transform Target1;
	public GameObject[] AttackArr;
    /// <summary>
    /// Static hit counter, so a second hit on any instance takes the count == 2 branch. It goes
    /// back to 0 there and in Start.
    /// </summary>
    public static int count;
 	/// <summary>
 	/// Makes the Target1 proximity check below raise game over only once per instance.
 	/// </summary>
 	private bool IsGO;

	public static IMove iMoveObj = null;

	// Use this for initialization
	void Start ()
	{
        count = 0;
        IsGO = false;
        iMoveObj = FindObjectOfType<IMove>();
        AttackToTarget = false;
        // The "as" cast leaves BloodTex null if the loaded asset is not a Texture2D.
        BloodTex = Resources.Load("blood_20") as Texture2D;
	}
    /// <summary>
    /// Update sets this for BEAR, WOLF or LION, and nothing here clears it, so OnGUI keeps drawing
    /// the overlay from then on.
    /// </summary>
    bool IsBlood;
	/// <summary>
	/// Empty until this instance takes its first hit. From then on it holds this object's name and
	/// picks the branch in Update.
	/// </summary>
	string AnimalAttack = string.Empty;
    Texture2D BloodTex;
	// Update is called once per frame
	void Update ()
	{
        // Any animal within 1 unit of Target1 ends the game, unless the level is already complete.
        if (Vector3.Distance(Target1.position, transform.position) <= 1 && !IsGO && !GameGUI.isGamecomplete)
        {
            GameGUI.isGameOver = true;
            IsGO = true;
        }
        if (AttackToTarget && !GameGUI.isGameOver && !GameGUI.isPause)
        {
            // The array is fetched again every frame, so animals destroyed by IsActive drop out of
            // the loops.
            AttackArr = GameObject.FindGameObjectsWithTag("Attack");
            if (AnimalAttack == "BEAR")
            {
                IsBlood = true;
                // Keeps the last index whose name matches. If none matches, AnimalIndex keeps its
                // earlier value, which starts at 0.
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (AttackArr[i].name == "BEAR")
                    { AnimalIndex = i; }
                }
                AttackArr[AnimalIndex].transform.LookAt(player);
                // Beyond 10 units the animal closes in at 5 units per second, about 0.083 units
                // per frame at 60 fps. Within range it plays its attack animation instead.
                if (Vector3.Distance(player.position, AttackArr[AnimalIndex].transform.position) > 10)
                {
                    AttackArr[AnimalIndex].transform.position = Vector3.MoveTowards(AttackArr[AnimalIndex].transform.position, player.position, Time.deltaTime * 5);
                }
                else
                {
                    AttackArr[AnimalIndex].animation.Play("4LegsRoar", PlayMode.StopAll);
                    // This runs on every frame the animal stays in range, so game over lands about
                    // three seconds after it first gets there.
                    Invoke("IsGameOver", 3.0f);
                }
                // Every other animal in the group heads for Target1 at the same speed.
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (i != AnimalIndex)
                    {
                        AttackArr[i].transform.LookAt(Target1);
                        AttackArr[i].transform.position = Vector3.MoveTowards(AttackArr[i].transform.position, Target1.position, Time.deltaTime * 5);

                    }
                }
            }
            else if (AnimalAttack == "WOLF")
            {
                IsBlood = true;
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (AttackArr[i].name == "WOLF")
                    { AnimalIndex = i; }
                }

                AttackArr[AnimalIndex].transform.LookAt(player);
                if (Vector3.Distance(player.position, AttackArr[AnimalIndex].transform.position) > 10)
                {
                    AttackArr[AnimalIndex].transform.position = Vector3.MoveTowards(AttackArr[AnimalIndex].transform.position, player.position, Time.deltaTime * 5);
                }
                else
                {
                    AttackArr[AnimalIndex].animation.Play("standBite", PlayMode.StopAll);
                    Invoke("IsGameOver", 3.0f);
                }
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (i != AnimalIndex)
                    {
                        AttackArr[i].transform.LookAt(Target1);
                        AttackArr[i].transform.position = Vector3.MoveTowards(AttackArr[i].transform.position, Target1.position, Time.deltaTime * 5);

                    }
                }
            }
            else if (AnimalAttack == "LION")
            {
                IsBlood = true;
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (AttackArr[i].name == "LION")
                    { AnimalIndex = i; }
                }

                AttackArr[AnimalIndex].transform.LookAt(player);
                if (Vector3.Distance(player.position, AttackArr[AnimalIndex].transform.position) > 10)
                {
                    AttackArr[AnimalIndex].transform.position = Vector3.MoveTowards(AttackArr[AnimalIndex].transform.position, player.position, Time.deltaTime * 5);
                }
                else
                {
                    AttackArr[AnimalIndex].animation.Play("roar", PlayMode.StopAll);
                    Invoke("IsGameOver", 3.0f);
                }
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    if (i != AnimalIndex)
                    {
                        AttackArr[i].transform.LookAt(Target1);
                        AttackArr[i].transform.position = Vector3.MoveTowards(AttackArr[i].transform.position, Target1.position, Time.deltaTime * 5);

                    }
                }
            }
        }
	}

    /// <summary>
    /// Index into AttackArr of the animal chasing the player, set by the name search in Update.
    /// </summary>
    int AnimalIndex;
    void OnCollisionEnter(Collision collision)
    {
        // Collisions with "dirt" objects, and any hit while the game is over, paused or complete,
        // are ignored.
        if (!GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && collision.gameObject.tag != "dirt")
        {
            count++;
            // count goes up even when AttackHeadShot.isHeadHit blocks this branch. In that case
            // the next hit reaches count == 2 directly.
            if (count == 1 && !AttackHeadShot.isHeadHit)
            {
                AnimalAttack = gameObject.name;
                AttackArr = GameObject.FindGameObjectsWithTag("Attack");
                for (int i = 0; i < AttackArr.Length; i++)
                {
                    // The test does not depend on i, so all animals get the same treatment. All of
                    // them run when this animal's name matches GameGUI.AnimalName, and all of them
                    // die otherwise.
                    if (GameGUI.AnimalName == AnimalAttack)
                    {
                        AttackToTarget = true;
                        if (AttackArr[i].name == "WOLF")
                        {
                            AttackArr[i].animation.Play("runBite", PlayMode.StopAll);
                        }
                        else
                        {
                            AttackArr[i].animation.Play("run", PlayMode.StopAll);
                        }
                    }
                    else
                    {
                        AttackToTarget = false;
                        if (AttackArr[i].name == "BEAR")
                        {
                            AttackArr[i].animation.Play("4LegsDeath", PlayMode.StopAll);
                        }
                        else
                        {
                            AttackArr[i].animation.Play("death", PlayMode.StopAll);
                        }
                        Invoke("IsGameOver", 3.0f);
                    }
                }
            }
            else if (count == 2)
            {
                AttackToTarget = false;
                if (gameObject.name == "BEAR")
                {
                    animation.Play("4LegsDeath", PlayMode.StopAll);
                }
                else
                {
                    animation.Play("death", PlayMode.StopAll);
                }
                // Scoring and removal happen three seconds later. Resetting count lets the next
                // hit on any instance start over from 1.
                Invoke("IsActive", 3.0f);
                count = 0;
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

    void OnGUI()
    {
        if (IsBlood)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BloodTex);
        }
    }

    /// <summary>
    /// Finds the player by the "Player" tag and needs a GameGUI component on it. The coroutine runs
    /// on that GameGUI because this object is destroyed in the same call.
    /// </summary>
    void IsActive()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<GameGUI>().scoreAdd();
        AttackToTarget = true;
        Destroy(this.gameObject, 0.0f);
        player.GetComponent<GameGUI>().StartCoroutine(Hit_Normal.WaitnIncrement());
    }
}
