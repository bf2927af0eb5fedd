namespace SettlersEngine
{
    /// <summary> Implement this interface on your Node objects in order to be able
    /// to plug it into the PathFinder. </summary>
    /// 
    /// <typeparam name="TUserContext"> Your user context type. This will be passed to
    /// the IsWalkable function so that you may implement advanced Node use constraints
    /// such as only selecting units for pathfinding...</typeparam>
    public interface IPathNode<TUserContext>
    {
        /// <summary> Should return whether this node is navigable or not. The TUserContext
        /// allows you to implement advanced path constraints. Things such
        /// as only allowing your workers to work in your territory or only 
        /// letting certain units walk on terrain type X and so on.</summary>
        /// <param name="inContext"> Context object given from the PathFinder.FindPath(...) 
        /// function. </param>
        /// <returns> Whether this node can me crossed by the given entity, defined by the 
        /// TUserContext type. </returns>
        bool IsWalkable(TUserContext inContext);
    }
}
