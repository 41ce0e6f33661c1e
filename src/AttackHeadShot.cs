/*
 * Handles a collision on an animal's head while the game is running, ignoring other objects tagged
 * Deer or dirt. If the parent is the animal named in GameGUI.AnimalName, it sets the shared
 * headshot flags, swaps in a head texture for WOLF and BEAR, and plays a death animation. Two
 * seconds later it awards score, destroys the parent and clears the headshot display. Hitting any
 * other animal ends the game two seconds later.
 */
using UnityEngine;

public class AttackHeadShot : MonoBehaviour
{
	public GameObject Parent;

	/// <summary>
	/// Static, so one flag is shared by every instance, and any instance's Start clears it.
	/// </summary>
	public static bool isHeadHit = false;
	public Renderer mainRenderer;
	Texture BurnedTex;
	// Use this for initialization
	void Start()
	{
		isHeadHit = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete &&
			GameGUI.AnimalName == Parent.name && collision.gameObject.tag != "dirt"
			)
		{
			isHeadHit = true;
			AttackScript.AttackToTarget = false;
			GameGUI.showHeadShoot = true;
			if (Parent.name.Equals("LION"))
			{
				Parent.animation.Play("death", PlayMode.StopAll);
			}
			else if(Parent.name.Equals("WOLF"))
			{
				BurnedTex = Resources.Load("WOLFHead") as Texture2D;
				ChangeMatColor ();
				Parent.animation.Play("death", PlayMode.StopAll);
			}
			else if(Parent.name.Equals("BEAR"))
			{
				BurnedTex = Resources.Load("BEAR_head") as Texture2D;
				ChangeMatColor ();
				Parent.animation.Play("4LegsDeath", PlayMode.StopAll);
			}
			// The two-second delay lets the death animation play before the parent is destroyed.
			Invoke("IsActive", 2f);
			AttackScript.count = 0;
		}
		else if (GameGUI.AnimalName != Parent.name && collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && collision.gameObject.tag != "dirt")
		{
			Invoke("IsGameOver", 2f);
		}
	}

	void IsGameOver()
	{
		// Re-checked after the delay, so a game completed in the meantime is not turned into a
		// game over.
		if(!GameGUI.isGamecomplete)
			GameGUI.isGameOver = true;
	}
	void IsActive()
	{
		var player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<GameGUI>().scoreAdd();
		Destroy(Parent, 0);
		StartCoroutine(Hit_Normal.WaitnIncrement());
		GameGUI.showHeadShoot = false;
	}
	void ChangeMatColor()
	{
		// Every material on mainRenderer gets the loaded head texture, not just the first.
		foreach(Material m in mainRenderer.materials)
		{
			m.SetTexture("_MainTex",BurnedTex);
		}
	}
}
