/*
 * Holds a group of spawned AI cars and spawns one power-up at a random point at Start. It destroys
 * itself once its cars report as many removals as it had children then.
 */
using System;
using UnityEngine;

public class AIParentDestroy : MonoBehaviour
{
	public int TotalChildDestroyCount;

	public int totalchild;

	public Transform[] PowerGenerationPoint;

	private PowerUpManager PowerUpManagerVar;

	private void Start()
	{
		this.PowerUpManagerVar = GameObject.Find("GamePlayManager").GetComponent<PowerUpManager>();
		this.totalchild = base.transform.childCount;
		if (this.PowerGenerationPoint.Length > 0)
		{
			int pointIndex = UnityEngine.Random.Range(0, this.PowerGenerationPoint.Length);
			this.PowerUpManagerVar.CreatePowerUp(this.PowerGenerationPoint[pointIndex]);
		}
	}

	private void Update()
	{
		if (this.TotalChildDestroyCount == this.totalchild)
		{
			UnityEngine.Object.Destroy(base.transform.gameObject);
		}
	}
}
