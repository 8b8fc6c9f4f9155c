/*
 * Pans the orthographic camera to a named scene object in three phases driven from Update: zoom
 * out, glide toward the target, then snap onto it and zoom back in. The static entry point writes
 * target and distance on the single instance set in Start and raises animating. Each frame,
 * movingCam picks the phase from the isZoomingOut and isZoomingIn checks.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private static CameraMovement instance;
    public float speed = 1;
    public float zoomOutDistance = 13;
    private Vector3 offset;
    private Vector3 target;
    private float distance;

    private float defaultZoom;
    Camera cam;

    bool animating;
    // Use this for initialization
    void Start()
    {
        instance = this;
        cam = GetComponent<Camera>();
        // Screens narrower than 1.75:1 get 3 extra units on both the default and the zoom-out
        // size.
        if (cam.aspect < 1.75)
        {
            cam.orthographicSize += 3;
            zoomOutDistance += 3;
        }
        // The starting position is kept as an offset, so each target is the object's position plus
        // this offset, which keeps the camera's depth and framing.
        offset = this.transform.position;
        defaultZoom = cam.orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {

        if (animating)
        {
            movingCam();
        }
    }

    public static void MoveViewToGameObject(string targetName)
    {
        GameObject g = GameObject.Find(targetName);
        // Unknown names are ignored and the camera stays put; instance must already have been set
        // by Start.
        if (g)
        {
            instance.target = g.transform.position + instance.offset;
            instance.distance = Vector3.Distance(instance.transform.position, instance.target);
            instance.animating = true;
            
        }
    }

    private void movingCam()
    {
        if (isZoomingOut)
        {
            cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, zoomOutDistance*1.2f, Time.deltaTime* speed);
        }
        else if (isZoomingIn)
        {
            this.transform.position = target;
            cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, defaultZoom * 0.8f, Time.deltaTime * speed);
            if (cam.orthographicSize - defaultZoom < 0.1f)
            {
                animating = false;
                cam.orthographicSize = defaultZoom;
                cam.transform.position = target;
            }
        }
        else
        {
            float d = Vector3.Distance(this.transform.position, target);
            // The extra lerp factor grows from -deltaTime/2 at the start to 0.06 on arrival.
            // Halfway, 1 - d/distance is 0.5, which gives about 0.03 - deltaTime/4, so the glide
            // speeds up near the target.
            d = Mathf.Lerp(-Time.deltaTime/2, 0.06f, 1 - d / distance);
            this.transform.position = Vector3.Lerp(this.transform.position, target, speed * Time.deltaTime + d);
        }
    }

    bool isZoomingOut
    {
        get
        {
            // Comparing via Vector2 drops z, so the camera's depth offset does not count toward
            // the 0.15 arrival radius.
            return cam.orthographicSize < ((zoomOutDistance*0.9f)) && Vector2.Distance(transform.position, target) > 0.15;
        }
    }

    bool isZoomingIn
    {
        get
        {
            return Vector2.Distance(transform.position, target) < 0.15f;
        }
    }
}
