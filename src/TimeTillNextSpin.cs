/// <summary>
/// The lucky-spin cooldown, counted from the stored "LastSpinDate".
/// </summary>
public static class TimeTillNextSpin {
	public const int minTillNextSpin = 180;
}
