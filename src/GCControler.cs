using UnityEngine;

/// <summary>
/// Reports Game Center achievements, by their names.
/// </summary>
public class GCControler : MonoBehaviour
{
	public enum Achivements
	{
		RookieDistance,
		AdvanceDistance,
		ExpertDistance
	}

	public static void GCReportAchivement(Achivements achivement, double progress)
	{
		Social.ReportProgress(achivement.ToString(), progress, success => {});
	}
}
