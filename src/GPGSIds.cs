/// <summary>
/// Holds a single leaderboard ID string as a compile-time constant.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_hopp_block = "LEADERBOARD_ID_PLACEHOLDER_HOPP_BLOCK";
}
