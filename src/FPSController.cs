using UnityEngine;

/// <summary>
/// The player's jump: Jump(true) on the ground lifts the player, who falls back to where the jump
/// started.
/// </summary>
public class FPSController : MonoBehaviour {

	public float jumpSpeed = 5f;
	public float gravity = 20f;

	bool isJumping;
	float groundY;
	float verticalSpeed;

	public void Jump (bool isHeld) {
		if (isHeld && !isJumping) {
			isJumping = true;
			groundY = transform.position.y;
			verticalSpeed = jumpSpeed;
		}
	}

	void Update () {
		if (!isJumping) {
			return;
		}
		verticalSpeed -= gravity * Time.deltaTime;
		Vector3 pos = transform.position;
		pos.y += verticalSpeed * Time.deltaTime;
		if (pos.y <= groundY) {
			pos.y = groundY;
			isJumping = false;
		}
		transform.position = pos;
	}
}
