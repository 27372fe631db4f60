/// <summary>
/// Collects achievement and leaderboard identifiers as compile-time string constants. There are
/// five achievement constants. There are twelve leaderboard constants: destruction, radar and
/// trial, each numbered 1 to 4. They are not declared in sorted order, and nothing here depends on
/// their order. Because they are const, their values are copied into calling code at compile time,
/// so callers must be recompiled when a value changes.
/// </summary>
public static class GPGSIds {
    public const string achievement_test1 = "YOUR_ACHIEVEMENT_TEST1_ID";
    public const string leaderboard_destruction_1 = "YOUR_LEADERBOARD_DESTRUCTION_1_ID";
    public const string achievement_test3 = "YOUR_ACHIEVEMENT_TEST3_ID";
    public const string achievement_test2 = "YOUR_ACHIEVEMENT_TEST2_ID";
    public const string leaderboard_radar_2 = "YOUR_LEADERBOARD_RADAR_2_ID";
    public const string leaderboard_trial_4 = "YOUR_LEADERBOARD_TRIAL_4_ID";
    public const string leaderboard_radar_1 = "YOUR_LEADERBOARD_RADAR_1_ID";
    public const string leaderboard_radar_3 = "YOUR_LEADERBOARD_RADAR_3_ID";
    public const string leaderboard_trial_1 = "YOUR_LEADERBOARD_TRIAL_1_ID";
    public const string leaderboard_trial_2 = "YOUR_LEADERBOARD_TRIAL_2_ID";
    public const string leaderboard_trial_3 = "YOUR_LEADERBOARD_TRIAL_3_ID";
    public const string leaderboard_destruction_3 = "YOUR_LEADERBOARD_DESTRUCTION_3_ID";
    public const string leaderboard_destruction_2 = "YOUR_LEADERBOARD_DESTRUCTION_2_ID";
    public const string leaderboard_destruction_4 = "YOUR_LEADERBOARD_DESTRUCTION_4_ID";
    public const string leaderboard_radar_4 = "YOUR_LEADERBOARD_RADAR_4_ID";
    public const string achievement_test5 = "YOUR_ACHIEVEMENT_TEST5_ID";
    public const string achievement_test4 = "YOUR_ACHIEVEMENT_TEST4_ID";
}
