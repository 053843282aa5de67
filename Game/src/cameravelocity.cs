/*
 * Each frame, overwrites only the x component of the rigidbody's velocity with speed, leaving y
 * and z untouched.
 */
using UnityEngine;

[System.Serializable]
public class cameravelocity : MonoBehaviour {
	public float speed;

	public cameravelocity()
	{
		this.speed = 12;
	}

	public virtual void Update () {
		Vector3 velocity = this.rigidbody.velocity;
		velocity.x = this.speed;
		this.rigidbody.velocity = velocity;
	}

	public virtual void receiveSpeed (float theSpeed) {
		this.speed = theSpeed;
	}

	public virtual void Main () {
	}
}
