/*
 * Declares a terrain object subtype with only an empty public constructor.
 */
using UnityEngine;

public class Board : TerrainObject
{
    public Board()
    {
    }
}
