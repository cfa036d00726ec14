/// <summary>
/// Four kinds of player input: Jump, Slide, JumpLeft and JumpRight.
/// </summary>
public enum ePlayerInputType
{
	Jump,
	Slide,
	JumpLeft,
	JumpRight
}
