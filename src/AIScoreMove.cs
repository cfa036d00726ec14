/*
 * Floats a score pop-up upward at 0.5 units per second and destroys it at world height 0.5.
 */
using System;
using UnityEngine;

public class AIScoreMove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Translate(Vector3.up * Time.deltaTime * 0.5f);
		if (base.transform.position.y >= 0.5f)
		{
			UnityEngine.Object.Destroy(base.transform.gameObject);
		}
	}
}
