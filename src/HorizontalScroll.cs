/*
 * Base for a singleton horizontal scroller that a subclass T names itself in. A touch drag moves
 * ScrollContainer along x; after release it glides with decaying speed, then eases the container
 * so a snap point sits at world x = 0. Subclasses hook in through Init, CheckCurrentSnapPoint each
 * frame, OnStartMoving, OnStopMoving, GetCurrentObject and SetSnapPoint, with drag state shared
 * through MenuEvents.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class for Horizontal ScrollContainer.
/// </summary>
public class HorizontalScroll<T> : MonoBehaviour where T : HorizontalScroll<T> {

    private static T _instance;
    public ScrollMode mode;

    public GameObject ScrollContainer;
    protected List<GameObject> snapPoints;
    protected GameObject closestSnapPoint;
    /// <summary>
    /// Container x shift per frame in world units: the drag sets it, the glide decays it, and its
    /// size picks the branch Update takes.
    /// </summary>
    protected float translation = 0;

    #region Scrolling Variables

    protected Transform ScrollTransform;


    protected Vector3 velocity = Vector3.zero;
    protected Vector3 startPosition;

    #endregion Scrolling Variables

    #region Startup Mehtods

    public enum ScrollMode
    {
        Scroll,
        Button
    }
    
    /// <summary>
    /// Standard Singelton
    /// </summary>
    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<T>();
            }
            return _instance;
        }
    }

    void Start() {
        ScrollTransform = ScrollContainer.transform;

        startPosition = ScrollTransform.transform.position;
        // Collects every active object in the scene tagged snap_point, not only those under
        // ScrollContainer; index 0 and the last entry serve as the two ends.
        snapPoints = new List<GameObject>(GameObject.FindGameObjectsWithTag("snap_point"));

        Init();
    }

    public virtual void Init()
    {
        mode = ScrollMode.Button;
    }

    #endregion Startup Methods

    void Update() {
      CheckCurrentSnapPoint();

      //if scrolling and there is a touch event
      if ((MenuEvents.IsScrolling && Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) ||
         (MenuEvents.IsHorizontalScrolling && Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)))
        {
        Vector2 p = Input.GetTouch(0).position;

        OnStartMoving();

        MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(p);
        // A finger going from world x 1.2 to 0.9 gives -0.3 and moves the container 0.3 to the
        // left.
        translation = MenuEvents.MouseWP.x - MenuEvents.OldMouseWP.x;
        closestSnapPoint = null;

        ScrollTransform.Translate(Vector2.right * translation);

        MenuEvents.OldMouseWP = MenuEvents.MouseWP;
      }
      else if (Mathf.Abs(translation) < 0.01f) {
          
        // Scroll mode re-picks the nearest point every frame; Button mode keeps one a subclass set
        // until a drag or press clears it.
        if (mode == ScrollMode.Scroll || closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }

        // Aims for the container position that puts the chosen snap point at world x = 0. In
        // Button mode the point a subclass has set is kept; a press clears it for the nearest.
        Vector3 newPosition = Vector3.SmoothDamp(ScrollTransform.transform.position,  ScrollTransform.transform.position - closestSnapPoint.transform.position, ref velocity, 0.1f);

        newPosition.y = startPosition.y;
        newPosition.z = startPosition.z;
        ScrollTransform.transform.position = newPosition;

        // The position was just assigned, so this works out to the snap point's own world x, which
        // must be within 0.05 of centre.
        float offset = newPosition.x - (ScrollTransform.transform.position - closestSnapPoint.transform.position).x;
        if (Mathf.Abs(offset) < 0.05f)
        {
          OnStopMoving();
        }
      }
      else {
        // Glide speed drops by 1 per second: 0.3 at 60 fps loses about 0.017 a frame and falls
        // under 0.01 after about 18 frames.
        if (translation < 0f) {
          translation += 1f * Time.deltaTime;
        }
        else if (translation > 0) {
          translation -= 1f * Time.deltaTime;
        }

        // Stops the glide once the first point moves right of centre or the last moves left of it.
        if (snapPoints[0].transform.position.x > 0 || snapPoints[snapPoints.Count - 1].transform.position.x < 0) {
          translation = 0;
        }

        this.ScrollTransform.Translate(Vector2.right * translation);
      }
        }

        public virtual void OnStopMoving()
        {
        }

        public virtual void OnStartMoving()
        {
            mode = ScrollMode.Scroll;
        }

    public virtual void CheckCurrentSnapPoint()
    {
    }

        void OnMouseDown()
        {
        MenuEvents.IsHorizontalScrolling = true;
        Vector2 p = Input.mousePosition;

      MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(p);
        MenuEvents.OldMouseWP = MenuEvents.MouseWP;

      closestSnapPoint = null;
    }

        void OnMouseUp()
        {
      MenuEvents.IsHorizontalScrolling = false;

      closestSnapPoint = null;
        }

    /// <summary>
    /// Must be overriden in the implementation of this abstract class
    /// </summary>
    /// <param name="item"></param>
    public virtual void SetSnapPoint(ShopItem item)
    {
    }

        protected virtual GameObject GetClosestSnapPoint()
        {
            GameObject retVal = null;
      float closestDistance = Mathf.Infinity;

      // Distance is measured from the world origin in x and y; on a tie the earlier point wins.
      foreach (GameObject go in snapPoints)
      {
        float distance = Vector2.Distance(go.transform.position, Vector2.zero);

        if(distance < closestDistance)
        {
          closestDistance = distance;
          retVal = go;
        }
      }

      GetCurrentObject(retVal);

      return retVal;
    }
    /// <summary>
    /// Must be overriden in the implementation of this class
    /// </summary>
    /// <param name="retVal"></param>
    public virtual void GetCurrentObject(GameObject retVal)
    {}

}
