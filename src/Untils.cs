using System;

public static class Untils {

	/// <summary>
	/// Day from 6:00 until 18:00 by the machine's clock.
	/// </summary>
	public static bool IsDayTime () {
		int hour = DateTime.Now.Hour;
		return hour >= 6 && hour < 18;
	}
}
