using System.Collections.Generic;

/// <summary>
/// The map points of Resources/Data/mapnodes, one list per category.
/// </summary>
[System.Serializable]
public class MapNodes {
    public List<MapNode> resource = new List<MapNode>();
    public List<MapNode> cave = new List<MapNode>();
    public List<MapNode> shrine = new List<MapNode>();
    public List<MapNode> npc = new List<MapNode>();
    public List<MapNode> creature = new List<MapNode>();
    public List<MapNode> obelisk = new List<MapNode>();
    public List<MapNode> thralls = new List<MapNode>();
}
