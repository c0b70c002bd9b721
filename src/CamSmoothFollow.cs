using UnityEngine;

/// <summary>
/// Camera view 1: each frame the camera moves smoothly toward its target's position plus offset.
/// </summary>
public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	public float damping = 3;

	public virtual void LateUpdate ()
	{
		transform.position = Vector3.Lerp(transform.position, target.position + offset, damping * Time.deltaTime);
	}
}
