public class TimerFormat
{
	/// <summary>
	/// Seconds as minutes and two-digit seconds: 129 gives "2:09".
	/// </summary>
	public static string FormatTime(int seconds)
	{
		return seconds / 60 + ":" + (seconds % 60).ToString("00");
	}
}
