using UnityEngine;

/// <summary>
/// Whole milliseconds of the engine clock, for timeouts and elapsed-time events.
/// </summary>
public class TimeUtils
{
	public static int now_in_milliseconds()
	{
		return (int)(Time.time * 1000);
	}

	public static int elapsed_in_milliseconds(int start)
	{
		return now_in_milliseconds() - start;
	}
}
