using UnityEngine;

public class Draggable : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Drags the object along world X/Z under the pointer and keeps its height.
    /// </summary>
    void OnMouseDrag()
    {
        // Keeps the object's current depth from the camera so the unprojected point stays on its
        // plane.
        float distance_to_screen = Camera.main.WorldToScreenPoint(transform.position).z;
        Vector3 pos_move = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));
        transform.position = new Vector3(pos_move.x, transform.position.y, pos_move.z);
    }

}
