/// <summary>
/// A leaderboard entry, as IFriendsManager hands it on.
/// </summary>
public class LeadboardPlayerData {
}
