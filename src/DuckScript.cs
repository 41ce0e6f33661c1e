/*
 * A bullet hit turns on gravity and plays the grounded death animation, plays it again after one
 * second, then a second later destroys the duck and ends the game.
 */
using UnityEngine;

public class DuckScript : MonoBehaviour {

    void OnCollisionEnter(Collision collision)
    {
        if (collision.other.tag == "Bullet")
        {
            this.rigidbody.useGravity = true;
            Invoke("gethit", 0);
        }
    }

    void gethit()
    {
        animation.Play("groundedDeath", PlayMode.StopAll);
        Invoke("flydeath", 1);
    }

    void death()
    {
        Destroy(this.gameObject);
        GameGUI.isGameOver = true;
    }

    void flydeath()
    {
        animation.Play("groundedDeath", PlayMode.StopAll);
        Invoke("death",1);
    }
}
