/// <summary>
/// Placement names with explicit values; the i_ names reappear without the internal_ prefix in
/// Network_Analytic_Placement.
/// </summary>
public enum Network_Placement
{
	NONE = 0,
	internal_b_common = 1,
	internal_i_common = 2,
	internal_r_common = 3,
	internal_r_store = 4,
	internal_r_workshop = 5,
	internal_i_pause = 6,
	internal_i_garage = 7,
	internal_i_challenge_start = 8,
	internal_i_challenge_end = 9,
	internal_i_in_game_start = 10,
	internal_i_in_game_countdown = 11,
	internal_i_challenge_fail_retry = 12,
}

/// <summary>
/// Values differ from Network_Placement (i_pause is 1 here, internal_i_pause is 6), so an integer
/// cast between them changes the placement.
/// </summary>
public enum Network_Analytic_Placement
{
	NONE = 0,
	i_pause = 1,
	i_garage = 2,
	i_challenge_start = 3,
	i_challenge_end = 4,
	i_in_game_start = 5,
	i_in_game_countdown = 6,
	i_challenge_fail_retry = 7,
}
