/*
 * Plain serializable record pairing a game state and ad type with two integer counts.
 */
using System;

[Serializable]
public class AdEvents {
	public GameState gameEvent;
	public AdType adType;
	public int everyLevel;
	public int calls;
}
