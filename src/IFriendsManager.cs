/*
 * Contract for friends, their map placement and per-level leaderboards, with results delivered
 * through callbacks.
 */
using System.Collections.Generic;
using System;

public interface IFriendsManager
{
    void GetFriends(Action<Dictionary<string, string>> Callback);
    void PlaceFriendsPositionsOnMap(Action<Dictionary<string,int>> Callback);
    void GetLeadboardOnLevel(int LevelNumber, Action<List<LeadboardPlayerData>> Callback);
    void Logout();
}
