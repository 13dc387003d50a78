/*
 * Generates endless terrain heights from Perlin noise. When fewer than 100 points remain,
 * GetChildPoints builds a new block of Length points that starts at the last vertex, scaling
 * heights by a multiplier that grows along the block. It then shrinks AmplitudeMultiplier and
 * lengthens the next block. Each call copies count points from the current block into a shared
 * buffer and moves the cursor forward.
 */
using UnityEngine;

public class EndlessGeneratorTerrain : TerrainBlock
{
    [Space(10)]
    public int Length = 1000;
    [Space(10)]
    [Range(-1, 1)]
    public float Amplitude = 0.1f;
    [Range(0.01f, 1)]
    public float AmplitudeMultiplier = 0.05f;

    [Tooltip("Terrain pitenee aina kun 100 tulee täyteen. Increase voi olla kuitenkin pienempi")]
    public int LengthIncrease;

    public int AmplMultipDivider = 50;
    [Space(10)]
    public float Frequency = 10f;
    public float Seed = 1f;

    public bool Used;

    private Vector2[] allPoints;
    /// <summary>
    /// This buffer is returned and reused on every call, so count must not exceed 100.
    /// </summary>
    private Vector2[] nextPoints = new Vector2[terrainWidth];
    private static int terrainWidth = 100;

    void Awake()
    {
       
        Width = Length;
        // Scaled once here, so an inspector value of 10 becomes a noise step of 0.001 per unit.
        Frequency = Frequency / 10000;
    }


    public Vector2[] GetChildPoints(int count, Vector2 lastVertexPoint)
    {
        if (CountLeft < 100)
        {
            Width = Length;

            allPoints = new Vector2[Length];

            CountLeft = allPoints.Length;
            CurrentCount = 0;

            float mult = 1f;

            for (int i = 0; i < Length; i++)
            {
                allPoints[i] = Noise(lastVertexPoint.x + i, Frequency);
                // The multiplier starts at 1 and grows by AmplitudeMultiplier per point, so with
                // 0.05 point 20 is scaled by 2.
                allPoints[i].y = allPoints[i].y * mult;
                allPoints[i].y += lastVertexPoint.y;

                mult += AmplitudeMultiplier;
            }

            // With a divider of 50, a multiplier of 0.05 becomes 0.049 for the next block.
            AmplitudeMultiplier -= AmplitudeMultiplier / (float)AmplMultipDivider;
            Length += LengthIncrease;
          
        }

        int next = 0;

        for (int i = CurrentCount; i < CurrentCount + count; i++)
        {
            //Add this sample height in our app
            nextPoints[next] = allPoints[i];
            next++;

        }

        CountLeft -= count;
        CurrentCount += count;

        return nextPoints;
    }

    Vector2 Noise(float index, float freq)
    {
        float distance = Mathf.PerlinNoise((index + Seed) * (freq), 0) * Amplitude;
        Vector2 point = new Vector2(index, distance);
        return point;
    }
}
