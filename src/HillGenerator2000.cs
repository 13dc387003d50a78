/*
 * Builds a terrain block of Perlin-noise points on the first GetVerts call, lifted by the given
 * vertex height. It then hands the points out in consecutive batches, moving CurrentCount forward
 * and lowering CountLeft.
 */
using UnityEngine;
using System.Collections.Generic;

public class HillGenerator2000 : TerrainBlock {
	private float previousHeight;
	public int Length;
	// Height this terrain generate can go
	[Range(-1f, 1f)]
	public float Height;
	public float Scale;
	public float Operator;
	private int pointCount;
	private Vector2[] points;
	private float octave = 1;

	void Awake(){
		Width = Length;
	}

	public Vector2[] GetVerts(int count, float lastVertexPoint){
		if(points == null){
			Width = Length;
			points = new Vector2[Length];
			CountLeft = points.Length;
			octave = 1;
			for(int i = 0; i < Length; i++){
				// Each point's noise uses the previous height, and octave grows by 0.1 per point,
				// so later points swing wider; the tenth point uses octave 1.9.
				points[i] = Noise(i, previousHeight, lastVertexPoint);
				previousHeight = points[i].y;
				octave += 0.1f;
			} 
		}

		List<Vector2> returnPoints = new List<Vector2>();
		
		// CurrentCount plus count must stay within Length, or the index runs past the array.
		for(int i = CurrentCount; i < (CurrentCount + count); i++) {
			returnPoints.Add(points[i]);
		}
		CountLeft -= count;
		CurrentCount += count;
		return returnPoints.ToArray();
	}

	private Vector2 Noise(float index, float y, float offset) {
		float param = Scale + (y*2);
		float noise = Mathf.PerlinNoise((index+1) / Scale,  y / param) * octave;
		noise *= Height;

		return new Vector2(index , noise + offset);
	}
}
