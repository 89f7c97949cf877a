/*
 * Compile-time string IDs for achievements and leaderboards, kept in one static class so callers
 * refer to them by name. Because they are const, each value is copied into every calling assembly
 * when it is compiled, so changing one means rebuilding the code that uses it.
 */
using UnityEngine;

public static class constants{
	public const string achievement_double_trouble = "ACHIEVEMENT_ID_PLACEHOLDER_DOUBLE_TROUBLE";
	public const string achievement_first_time = "ACHIEVEMENT_ID_PLACEHOLDER_FIRST_TIME";
	public const string achievement_professional = "ACHIEVEMENT_ID_PLACEHOLDER_PROFESSIONAL";
	public const string leaderboard_block_hopp_normal = "LEADERBOARD_ID_PLACEHOLDER_NORMAL";
	public const string achievement_collector = "ACHIEVEMENT_ID_PLACEHOLDER_COLLECTOR";
	public const string leaderboard_block_hopp_elevator = "LEADERBOARD_ID_PLACEHOLDER_ELEVATOR";
	public const string achievement_expert = "ACHIEVEMENT_ID_PLACEHOLDER_EXPERT";
	public const string achievement_master = "ACHIEVEMENT_ID_PLACEHOLDER_MASTER";
	public const string achievement_boom = "ACHIEVEMENT_ID_PLACEHOLDER_BOOM";
	public const string achievement_rich_boy = "ACHIEVEMENT_ID_PLACEHOLDER_RICH_BOY";
}
