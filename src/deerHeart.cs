/*
 * Reacts to something striking an animal's heart collider. When the struck animal matches
 * GameGUI.AnimalName and play is active, it sets shared static hit flags, swaps the animal's
 * textures to a heart image and plays its death animation. After delays it clears the heart-shot
 * display and destroys the animal, counting it as hunted. Striking a non-target animal schedules
 * game over instead.
 */
using UnityEngine;

public class deerHeart : MonoBehaviour
{
	public GameObject Parent;
	public Renderer mainRenderer;
	private Texture BurnedTex;
	public GameObject[] DeerArr;
	/// <summary>
	/// These flags are static, so every instance shares them, and any instance's Start resets them
	/// for all.
	/// </summary>
	public static bool isHuntHeartHit = false;
	public static bool oneTime;
	
	void Start()
	{
		isHuntHeartHit = false;
		oneTime = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		// Collisions from Deer-tagged or dirt-tagged objects are ignored, as are hits while the
		// game is over, paused or complete.
		if (collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && GameGUI.AnimalName == Parent.name && collision.gameObject.tag != "dirt")
		{
			if (!DeerScript.DeerToTarget)
			{
				isHuntHeartHit = true;
				DeerArr = GameObject.FindGameObjectsWithTag("Hunter");
				DeerScript.DeerToTarget = false;
				GameGUI.showHeartShoot = true;
				oneTime = true;
				if (Parent.name.Equals("BEAR"))
				{
					BurnedTex = Resources.Load("BEAR_heart") as Texture2D;
					ChangeMatColor();
					Parent.animation.Play("4LegsDeath",PlayMode.StopAll);
				}
				else if (Parent.name.Equals("FOX"))
				{
					BurnedTex = Resources.Load("fox_heart") as Texture2D;
					ChangeMatColor();
					Parent.animation.Play("death",PlayMode.StopAll);
				}
				else if (Parent.name.Equals("Deer"))
				{
					BurnedTex = Resources.Load("Deerxray") as Texture2D;
					ChangeMatColor();
					Parent.animation.Play("death",PlayMode.StopAll);
				}
				// Both flags were set just above, so on this path the half-second hide of the
				// heart-shot display is always scheduled.
				if (GameGUI.showHeartShoot && oneTime)
				{
					oneTime = false;
					Invoke("heartShotDisable", 0.5f);
				}
				Invoke("IsActive", 2f);
				DeerScript.count = 0;
			}
		}
		else if (GameGUI.AnimalName != Parent.name && collision.other.tag != "Deer" && !GameGUI.isGameOver && !GameGUI.isPause && !GameGUI.isGamecomplete && collision.gameObject.tag != "dirt")
		{
			// A hit on the wrong animal ends the game after two seconds.
			Invoke("IsGameOver", 2f);
		}
	}

	private void IsGameOver()
	{
		// If the level completes during the two-second delay, the game-over flag stays unset.
		if (!GameGUI.isGamecomplete)
		{
			GameGUI.isGameOver = true;
		}
	}

	private void IsActive()
	{
		Destroy(Parent, 0f);
		StartCoroutine(Hit_Normal.WaitnIncrement());
		GameGUI.showHeadShoot = false;
		GameGUI.hunted++;
	}

	private void ChangeMatColor()
	{
		// Renderer.materials gives per-renderer material instances, so other objects that share
		// the material keep their original texture.
		foreach (Material material in mainRenderer.materials)
		{
			material.SetTexture("_MainTex", BurnedTex);
		}
	}

	public void heartShotDisable()
	{
		GameGUI.showHeartShoot = false;
	}
}
