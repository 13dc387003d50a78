using UnityEngine;

/// <summary>
/// Sits on the AI car's head. The car's controller hands itself over when it starts.
/// </summary>
public class HeadCollision : MonoBehaviour
{
	private AiCarController carController;

	public void SetCarController(AiCarController controller)
	{
		carController = controller;
	}
}
