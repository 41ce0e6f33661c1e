using System;
using UnityEngine;

public class elephantScript1 : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (collision.other.tag == "Bullet")
		{
			this.Invoke("gethit", 0f);
		}
	}

	private void gethit()
	{
		base.animation.Play("death",PlayMode.StopAll);
		this.Invoke("death", 1f);
	}

	/// <summary>
	/// Runs 1 second after a bullet hit; losing this creature ends the game.
	/// </summary>
	private void death()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		GameGUI.isGameOver = true;
	}

	private void flydeath()
	{
		base.animation.Play("death",PlayMode.StopAll);
	}
}
