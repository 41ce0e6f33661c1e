/*
 * Kills an elephant hit by a Bullet-tagged collider: it plays the death animation, then a second
 * later destroys the elephant and ends the game.
 */
using UnityEngine;

public class elephantScript1 : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (collision.other.tag == "Bullet")
		{
			Invoke("gethit", 0f);
		}
	}

	private void gethit()
	{
		animation.Play("death",PlayMode.StopAll);
		Invoke("death", 1f);
	}

	private void death()
	{
		Destroy(gameObject);
		GameGUI.isGameOver = true;
	}

	private void flydeath()
	{
		animation.Play("death",PlayMode.StopAll);
	}
}
