/// <summary>
/// A building beside the track, spawned while the score lies between its two bounds.
/// </summary>
public class BuildingScript : AObjectScript
{
	public int minPointsToSpawn;
	public int maxPointsToSpawn;
}
