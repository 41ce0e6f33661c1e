/*
 * Handles a bullet impact by playing audio at the hit point and running the base hit logic, then
 * sets GameGUI's static flags from the struck collider's tag or name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Hit_Normal : AS_BulletHiter
{
	public GameObject Parent;

	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio (hit.point);

		base.OnHit (hit, bullet);
		// The head-shot display is cleared unless DeerScript.count is exactly 2.
		if (DeerScript.count != 2) { 
			GameGUI.showHeadShoot = false;
		}

		if (hit.collider.tag == "Hunter" || hit.collider.tag == "Attack" || hit.collider.name=="Head" || hit.collider.name=="Heart") 
		{

			GameGUI.isHitAnimal = true;
		}
	}


    void IsActive()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<GameGUI>().scoreAdd();
        Destroy(this.gameObject,0.0f);
		// The coroutine runs on the player's GameGUI rather than this object, so it is not stopped
		// when this object is destroyed.
		player.GetComponent<GameGUI>().StartCoroutine(WaitnIncrement());
    }
	public static IEnumerator WaitnIncrement()
	{
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 5);
        PlayerPrefs.Save();
		yield return new WaitForSeconds(0.5f);
		GameGUI.showHeadShoot = false;
    }

	public void OnGUI()
	{
	}
}
