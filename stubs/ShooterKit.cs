// Stand-in for the shooter kit's bullet and hit receiver (AS_Bullet, AS_BulletHiter): only the
// members the scripts call. With no renderer or sound device, an impact and its sound are printed.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
    /// <summary>
    /// Where the shot was fired from.
    /// </summary>
    public Vector3 pointShoot;
}

public class AS_BulletHiter : MonoBehaviour
{
    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        print("[impact] " + bullet.name + " hit " + hit.collider.name + " at " + hit.point);
    }

    public void AddAudio(Vector3 point)
    {
        print("[impact sound] at " + point);
    }
}
