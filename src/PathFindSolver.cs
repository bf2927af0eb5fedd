/// <summary>
/// The path solver that CPlayerAStar declares for its nodes.
/// </summary>
public class PathFindSolver<TPathNode, TUserContext>
{
}
