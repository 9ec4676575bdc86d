/// <summary>
/// Starts at 1, like hero_plane_type, so neither enum has a member equal to zero.
/// </summary>
public enum eHeroType
{
	playerOne = 1,
	playerTwo = 2
};
