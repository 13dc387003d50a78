using UnityEngine;

/// <summary>
/// Drags a score board vertically with one finger, lets it coast after release, and eases it back
/// when it passes the top or bottom snap point.
/// </summary>
public class ScoreBoardScroll : MonoBehaviour {
	
	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;
	
	/// <summary>
	/// World-space Y shift applied in the last frame. After the finger lifts it becomes the
	/// coasting speed.
	/// </summary>
	private float translation;
	/// <summary>
	/// SmoothDamp state for the top edge. It is kept apart from velocity2 so the two edges never
	/// share damping momentum.
	/// </summary>
	private Vector3 velocity;
	private Vector3 velocity2;
	
	private Transform scoreBoardTransform;
	
	private GameObject[] achievementButtons; // Стоит сделать вложенной в класс Layout, но тут поторопился
	// и не стал создавать группу классов на один случай
	
	/* Инит */
	void Start () {
		// Cached once. ScrollContainer must be assigned before Start runs.
		scoreBoardTransform = ScrollContainer.transform;
	}
	/* Сам скрол */
	void Update () {
		// Если меню скрола активно и есть жест(нажатие) + палец движется, то смещаем позицию
		if (MenuEvents.IsScrolling && Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary)) {
			Vector2 touchPosition = Input.GetTouch(0).position;
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(touchPosition);
			// The delta is taken against the point from the previous frame or from OnMouseDown.
			// Because of this the board follows the finger without jumping to it.
			translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
			
			// Сдвиг по Y (меню свайп по вертикали)
			scoreBoardTransform.Translate(Vector2.up * translation);
			// Saved after the move, so the next frame measures only the new finger motion.
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		} else {
			//Sets the speed of scrolling after lifting the finger
			if (Mathf.Abs(translation) > 0.1f) {
				
				// Speed drops toward zero by one unit per second. At 60 fps a speed of 0.5 lasts
				// about 24 frames before it reaches the 0.1 cutoff.
				if (translation < 0) translation += Time.deltaTime;
				else if (translation > 0) translation -= Time.deltaTime;
				
				scoreBoardTransform.Translate(Vector2.up * translation);
			}
			// Проверка: не пересек ли текущее положение лэйаута границы экрана сверху
			if (scoreBoardTransform.position.y > TopSnapPoint.transform.position.y) {
				// Coasting stops at once past an edge. Otherwise it would push against the
				// spring-back.
				translation = 0;
				// The 0.2 s smooth time eases the board back over several frames instead of
				// snapping it.
				scoreBoardTransform.position = Vector3.SmoothDamp( 
				    scoreBoardTransform.position,
				    TopSnapPoint.transform.position, 
				    ref velocity, 
				    0.2f
				    );
				// снизу
			} else if (scoreBoardTransform.position.y < BottomSnapPoint.transform.position.y) {
				translation = 0;
				scoreBoardTransform.position = Vector3.SmoothDamp( 
				    scoreBoardTransform.position,
				    BottomSnapPoint.transform.position, 
				    ref velocity2, 
				    0.2f
				    );
			}
		} 
	} //void Update()
	
	/// <summary>
	/// Sets the drag anchor at press time. Without it, the first Update delta would be measured
	/// from a stale point.
	/// </summary>
	void OnMouseDown () {
		MenuEvents.IsScrolling = true;
		Vector2 MousePosition = Input.mousePosition;
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(MousePosition);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}
	
	void OnMouseUp() {
		MenuEvents.IsScrolling = false;
	}
	
	void OnEnable() {
		ScrollCamera.SetActive(true);
		// Limits drawing to the "Drag Area" collider, keeping the container's x and a zero y. The
		// child must exist, or FindChild returns null and this call throws.
		ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(transform.FindChild("Drag Area").GetComponent<BoxCollider2D>(),
		                                                          new Vector3(ScrollContainer.transform.position.x, 0,0));
		ScrollCamera.GetComponent<Camera>().orthographicSize = 3.5f;
	}
	
	void OnDisable() {
		// ScrollCamera may already be destroyed during scene teardown, so it is null-checked here.
		if (ScrollCamera != null) ScrollCamera.SetActive(false);
	}
}
