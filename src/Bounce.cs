using UnityEngine;

/// <summary>
/// Hops an object up from its start position at most once per second, and only while it is visible.
/// </summary>
public class Bounce : MonoBehaviour {

	public float jumpForce = 100f;
	private const float kJumpCooldownTime = 1.0f;

	// Maintains time between Bounce distance and original dist
	private float jumpCooldown = 0;
	private Vector3 groundPosition = Vector3.zero;
	
	// No state management yet
	private bool canJump = true;

	// Unity Methods --------------------------------------------------
	void Start () {

		groundPosition = transform.position;

	}

	void Update () {

		if(renderer.isVisible) {

			// A jump is allowed only after the cooldown runs out and the object is back at or
			// below ground.
			if (jumpCooldown <= 0 && transform.position.y <= groundPosition.y)
			{
				jumpCooldown = kJumpCooldownTime;
				canJump = true;
			}
			else
			{
				jumpCooldown -= Time.deltaTime;
			}
			if(transform.position.y <= groundPosition.y)
			{
				// Gravity is switched off on landing and the object snapped to ground so it
				// doesn't sink below it.
				rigidbody2D.gravityScale = 0.0f;
				transform.position = groundPosition;
			}
		}
	}

	void FixedUpdate () {
		// Force is added in FixedUpdate and canJump is cleared at once, so each allowed jump
		// pushes only once.
		if (renderer.isVisible && (canJump)) {
			// Add jump force once and begin falling
			rigidbody2D.AddForce(new Vector2(0, jumpForce));
			rigidbody2D.gravityScale = 1.0f;
			canJump = false;

		}
	}

}
