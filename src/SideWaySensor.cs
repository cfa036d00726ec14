/*
 * Reports a side as blocked while any collider overlaps its trigger, counting entries so it clears
 * only after all have exited.
 */
using UnityEngine;

public class SideWaySensor : MonoBehaviour
{
	public Player _Player;
	public eSensorType _Type;
	
	private int pCount;
	
	void OnTriggerEnter(Collider other)
	{
		_Player.OnSensor(_Type, true);
		pCount ++;
	}
	
	void OnTriggerExit(Collider other)
	{
		pCount --;
		if(pCount <= 0)
			_Player.OnSensor(_Type, false);
	}
	
	public void Reset()
	{
		pCount = 0;
		_Player.OnSensor(_Type, false);
	}
}
