/// <summary>
/// The directions a block can hold; Scenes gives the corner LEFT.
/// </summary>
public enum BlockDirection
{
	UP,
	LEFT,
	RIGHT
}
