/*
 * Connection lists for path tiles, plus an asset holding a list of tile prefab transforms.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathTile : MonoBehaviour 
{
    [HideInInspector]
    public List<PathTile> connections = new List<PathTile>();
}


public class TileSet : ScriptableObject 
{
    public Transform[] prefabs = new Transform[0];
}
