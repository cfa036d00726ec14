/*
 * Plays named clips on the Animation component that PlayerAnimation currently points to.
 * PlayerController switches that reference between the girl and boy components and calls the
 * methods below. The turn clips and BoostIdle start a coroutine that waits one clip length and
 * then returns to Idle. The other clips keep playing until another call replaces them.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimationHandler : MonoBehaviour {

	public Animation PlayerAnimationGirl;
	public Animation PlayerAnimationBoy;
	public Animation PlayerAnimation;

	/// <summary>
	/// Set in Awake, so other scripts can call through it from their Start onward.
	/// </summary>
	public static PlayerAnimationHandler instance;


	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		PlayerAnimation.Play ("Idle");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RightTurnAnimation()
	{	
		PlayerAnimation.CrossFade ("RightTurn");
		// Cancelling any pending wait first means only the latest clip's timer can send the rider
		// back to Idle.
		StopAllCoroutines ();
		StartCoroutine (wait (PlayerAnimation,"RightTurn"));
	}
	public void RightTurnIdleAnimation()
	{
		PlayerAnimation.CrossFade ("RightTurnIdle");
		StopAllCoroutines ();
		StartCoroutine (wait (PlayerAnimation,"RightTurnIdle"));

	}
	public void LeftTurnAnimation()
	{
		PlayerAnimation.CrossFade ("LeftTurn");
		StopAllCoroutines ();
		StartCoroutine (wait (PlayerAnimation,"LeftTurn"));

	}
	public void LeftTurnIdleAnimation()
	{
		PlayerAnimation.CrossFade ("LeftTurnIdle");
		StopAllCoroutines ();
		StartCoroutine (wait (PlayerAnimation,"LeftTurnIdle"));

	}
	public void BoostAnimation()
	{
		PlayerAnimation.Play ("Boost");
	}
	public void BoostIdleAnimation()
	{
		PlayerAnimation.Play ("BoostPosition");
	}
	public void BoostForIdle()
	{
		PlayerAnimation.Play ("BoostIdle");
		StopAllCoroutines ();
		StartCoroutine (wait (PlayerAnimation,"BoostIdle"));
	}
	public void Idle ()
	{
		PlayerAnimation.Play ("Idle");
	}
	public void InitialJump()
	{
		PlayerAnimation.Play ("InitialJump");
	}
	public void SettleJumpAnimation()
	{
		PlayerAnimation.Play ("SettleInGround");
	}
	public void JumpInAir()
	{
		PlayerAnimation.Play ("AirJump");

	}
	 
	IEnumerator wait(Animation CurrentAnimation,string CurrentClip)
	{
		yield return new WaitForSeconds (CurrentAnimation [CurrentClip].length);
		Idle ();
	}
}
