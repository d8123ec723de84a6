// Stand-in for the shooter kit's hit receiver (third-party code that can't be had here). The kit's
// impact effect is drawing, which is left out; AddAudio plays one of its sounds at the hit point.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
    public AudioClip[] Sounds;

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
    }

    public void AddAudio(Vector3 point)
    {
        if (Sounds == null || Sounds.Length == 0) return;
        GameObject sound = new GameObject("HitSound");
        sound.transform.position = point;
        sound.AddComponent<AudioSource>().PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        Destroy(sound, 1f);
    }
}
