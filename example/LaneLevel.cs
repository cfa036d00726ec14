// The start: builds the lane-runner level "LaneRunner" in code, as Unity's scene would.
using UnityEngine;
using static Levels;

/// <summary>
/// The lane runner: lanes at x = -4, 0, 4, 8 (Player.mPosIndex -1 .. 2). A countdown switches the
/// runner's scripts on; then a swipe or the arrow keys change lane, unless the sensor on that side
/// touches something. A barrier stands beside the start, in lane -1.
/// </summary>
public static class LaneLevel
{
	public static void Build()
	{
		GameObject cam = Obj("Main Camera", null, new Vector3(0, 5, -10), "MainCamera");
		cam.AddComponent<Camera>();
		GameObject target = Obj("CameraTarget", null, new Vector3(0, 1, 10));

		GameObject go = Obj("Player", null, new Vector3(0, 1, 0), "Player");
		Shown(go);
		Body(go, false);	// Player runs it forward by its velocity
		Player player = go.AddComponent<Player>();
		player._CameraTarget = target.transform;
		player.TotalLevelDistance = 1000;
		player._Speed = 10;
		PlayerControl control = go.AddComponent<PlayerControl>();
		control._Player = player;
		// the countdown switches these on
		player.enabled = false;
		control.enabled = false;
		player._Sensors = new[] { Sensor(go, player, eSensorType.Left, -4), Sensor(go, player, eSensorType.Right, 4) };

		Box(Obj("Barrier", null, new Vector3(-4, 1, 0)), new Vector3(2, 2, 20));
		Shown(Obj("Road", null, new Vector3(2, -0.5f, 500)));	// no collider: the sensors would touch it

		GameObject countdown = Obj("CountDown", null, new Vector3(0.5f, 0.6f, 1));
		GUIText text = countdown.AddComponent<GUIText>();
		text.text = "3";
		text.fontSize = 40;
		countdown.AddComponent<CountDownTimer>().Gui1 = text;

		GameObject sign = Obj("Sign", null, new Vector3(0, 4, 30));
		Shown(sign);
		sign.AddComponent<MoveLeftAndRight>();
	}

	/// A side sensor: a trigger one lane over that tells the runner when that lane is taken.
	static SideWaySensor Sensor(GameObject player, Player runner, eSensorType type, float dx)
	{
		GameObject go = Obj(type + "Sensor", player, player.transform.position + new Vector3(dx, 0, 0));
		Box(go, new Vector3(2, 2, 4), true);
		Body(go, false, true);
		SideWaySensor sensor = go.AddComponent<SideWaySensor>();
		sensor._Player = runner;
		sensor._Type = type;
		return sensor;
	}
}
