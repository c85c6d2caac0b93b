using UnityEngine;

/// <summary>
/// Camera script. It follows the target from behind and above, smoothly, and looks at it. Shake
/// jolts the camera for a short moment.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 20;
	public float height = 15;
	public float damping = 3;
	public float shakeTime = 0.3f;
	private float shakeAmount;
	private float shakeTimer;

	public virtual void LateUpdate ()
	{
		if (!target)
			return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wanted, Time.deltaTime * damping);
		transform.rotation = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
		if (shakeTimer > 0) {
			shakeTimer -= Time.deltaTime;
			transform.position += new Vector3 (Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount));
		}
	}

	/// <summary>
	/// Moves the camera by up to amount on each axis, every frame for shakeTime seconds.
	/// </summary>
	public virtual void Shake (float amount)
	{
		shakeAmount = amount;
		shakeTimer = shakeTime;
	}
}
