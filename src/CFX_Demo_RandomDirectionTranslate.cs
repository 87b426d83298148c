/*
 * Moves the object each frame along a direction chosen at random at Start, with optional
 * Physics.gravity drift.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30f;
	public bool gravity = false;

	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	Vector3 dir;

	void Start ()
	{
		// All three components are positive, so after normalizing each one lies between 0 and 1.
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		// Scaling by axis masks the components; the default forward keeps only Z.
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity)
			transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
