using System.Collections.Generic;

/// <summary>
/// Keeps the tiles of the current map, as CTileManager.CreateMap adds them.
/// </summary>
public class CPathFinder
{
    private List<CTileBase> _tiles = new List<CTileBase>();

    public void Add(CTileBase ipTile)
    {
        _tiles.Add(ipTile);
    }
}
