using UnityEngine;

/// <summary>
/// Plain data holder for one leaderboard row, with no behaviour.
/// </summary>
public class LeaderBoard
{
	// the player Steam ID
	public long playerId{ get; set;}
	// the player Name
	public string playerName{ get; set;}
	// the player score
	public int playerScore{ get; set;}
	// the player rank
	public int rank{ get; set;}
}
