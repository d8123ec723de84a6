/*
 * Bullet hit handler that passes damage and push force to a Status_TerrorL2 on the same object,
 * plays hit audio at the hit point, then runs the base handling.
 */
using UnityEngine;

public class HitBody_TerrorL2 : AS_BulletHiter {
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		
		if (gameObject.GetComponent<Status_TerrorL2>())
		{
			print("sds");
			gameObject.GetComponent<Status_TerrorL2>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0,2));
			
		}
		
		AddAudio (hit.point);
		
		base.OnHit(hit, bullet);
		
	}
}
