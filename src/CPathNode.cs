/// <summary>
/// A node of the player's path; CPlayerAStar declares its path and solver with it.
/// </summary>
public class CPathNode
{
}
