using UnityEngine;

/// <summary>
/// Lays the level's terrain blocks (its children, in order) end to end from its own position and
/// builds the ground from their vertices, one piece of terrain per slice. An endless block goes on
/// growing ahead of the car.
/// </summary>
public class RalvarexGenerator : MonoBehaviour
{
	/// <summary>
	/// Width of the whole course, the generator standing at x 0. The radar maps the cars' x onto
	/// its bar with it.
	/// </summary>
	public static float Length { get; set; }

	// The endless block hands out at most 100 vertices at a time.
	private const int sliceSize = 10;
	// The milestone and the record sign are placed 200 ahead of the car and look for the ground
	// there, so the endless ground reaches further.
	private const float viewDistance = 300f;

	private Vector2 lastVertex;
	private EndlessGeneratorTerrain endless;

	// Start, so the blocks have set their Width in Awake.
	void Start()
	{
		lastVertex = transform.position;
		Length = 0;
		foreach (TerrainBlock block in GetComponentsInChildren<TerrainBlock>())
		{
			// Objects placed on a block move with it to where its ground begins.
			block.transform.position = lastVertex;
			Length += block.Width;
			if (block is HillGenerator2000)
			{
				// Hill vertices count x from the start of the hill; their y already starts from
				// the height they are handed on the first call.
				float startX = lastVertex.x;
				for (int done = 0; done < block.Width; done += sliceSize)
				{
					int count = Mathf.Min(sliceSize, block.Width - done);
					Vector2[] verts = (block as HillGenerator2000).GetVerts(count, lastVertex.y);
					for (int i = 0; i < count; i++)
					{
						verts[i].x += startX;
					}
					AddPiece(verts, count);
				}
			}
			else if (block is EndlessGeneratorTerrain)
			{
				endless = block as EndlessGeneratorTerrain;
			}
			else
			{
				// The finish line block is flat.
				AddPiece(new Vector2[] { lastVertex + new Vector2(block.Width, 0) }, 1);
			}
		}
	}

	void Update()
	{
		if (endless != null)
		{
			while (lastVertex.x < Car.instance.transform.position.x + viewDistance)
			{
				AddPiece(endless.GetChildPoints(sliceSize, lastVertex), sliceSize);
			}
		}
	}

	/// <summary>
	/// Ground from the last vertex through the first count of verts.
	/// </summary>
	void AddPiece(Vector2[] verts, int count)
	{
		GameObject piece = new GameObject("New Terrain2D");
		piece.tag = "terrain";
		piece.transform.position = lastVertex;

		Vector2[] points = new Vector2[count + 1];
		for (int i = 0; i < count; i++)
		{
			points[i + 1] = (Vector3)verts[i] - piece.transform.position;
		}
		piece.AddComponent<EdgeCollider2D>().points = points;

		lastVertex = verts[count - 1];
	}
}
