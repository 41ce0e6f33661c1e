/*
 * Loads the MainMenu scene as soon as this object starts.
 */
using UnityEngine;

public class startappadsShow : MonoBehaviour
{
	void Start()
	{
		Application.LoadLevel("MainMenu");
	}

	private void startNextScene()
	{
		Application.LoadLevel("MainMenu");
	}
}
