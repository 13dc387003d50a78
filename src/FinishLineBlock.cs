/*
 * Terrain block type that adds nothing to TerrainBlock's counters and width.
 */
using UnityEngine;

public class FinishLineBlock : TerrainBlock {
}
