using UnityEngine;

/// <summary>
/// A gun of gunPurchases.snipers: whether the player has it, the bullet it fires and the seconds
/// between two shots.
/// </summary>
public class Gun : MonoBehaviour {

	public bool availabel;
	public AS_Bullet bullet;
	public float fireRate = 0.2f;
}
