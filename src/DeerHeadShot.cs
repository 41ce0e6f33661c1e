/*
 * Handles a hit on an animal's head collider, where Parent is the whole animal. The hit counts
 * when the other object is tagged neither "Deer" nor "dirt", the game is running, Parent's name
 * matches GameGUI.AnimalName and DeerScript.DeerToTarget is false. It then flags a head shot,
 * swaps in a per-animal head texture and plays the death animation. Three seconds later IsActive
 * scores the kill and destroys Parent. A hit on a non-matching animal schedules game over instead.
 */
using UnityEngine;


public class DeerHeadShot : MonoBehaviour
{
    public GameObject Parent;
    public Renderer mainRenderer;
    Texture BurnedTex;
    public GameObject[] DeerArr;
    public static bool isHuntHeadHit = false;
    void Start()
    {
        isHuntHeadHit = false;
    }

	void OnCollisionEnter (Collision collision)
	{
        if (collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && GameGUI.AnimalName == Parent.name && collision.gameObject.tag != "dirt")
        {
            if (!DeerScript.DeerToTarget)
            {
                isHuntHeadHit = true;
                DeerArr = GameObject.FindGameObjectsWithTag("Hunter");
                DeerScript.DeerToTarget = false;
                GameGUI.showHeadShoot = true;
                // Only BEAR, FOX and Deer get a texture and an animation. Any other name still
                // reaches IsActive.
                if (Parent.name.Equals("BEAR"))
                {
                    BurnedTex = Resources.Load("BEAR_head") as Texture2D;
                    ChangeMatColor();
                    Parent.animation.Play("4LegsDeath", PlayMode.StopAll);

                }
                else if (Parent.name.Equals("FOX"))
                {
                    BurnedTex = Resources.Load("FOX_head") as Texture2D;
                    ChangeMatColor();
                    Parent.animation.Play("death", PlayMode.StopAll);
                }
                else if (Parent.name.Equals("Deer"))
                {
                    BurnedTex = Resources.Load("DeerHead") as Texture2D;
                    ChangeMatColor();
                    Parent.animation.Play("death", PlayMode.StopAll);
                }
                Invoke("IsActive", 3.0f);
                // Resets DeerScript's shared hit counter so that a later hit starts from zero.
                DeerScript.count = 0;
            }
        }
        else if (GameGUI.AnimalName != Parent.name && collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && collision.gameObject.tag != "dirt")
        {
            Invoke("IsGameOver", 3.0f);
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
		Destroy(Parent, 0.0f);
        StartCoroutine(Hit_Normal.WaitnIncrement());
        // Clears the head-shot flag that was set on the hit, three seconds earlier.
        GameGUI.showHeadShoot = false;
	}

    void ChangeMatColor()
    {
        // Reading Renderer.materials gives this renderer its own material instances, so other
        // objects that share the material keep their texture.
        foreach (Material m in mainRenderer.materials)
        {
            m.SetTexture("_MainTex", BurnedTex);
        }
    }
}
