/// <summary>
/// Static class exposing a single string constant for a leaderboard identifier.
/// </summary>
public static class GPGSIds {
public const string leaderboard_ark_defenders = "LEADERBOARD_ID_PLACEHOLDER"; // ark defenders
}
