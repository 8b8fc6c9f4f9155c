using UnityEngine;

/// <summary>
/// Bobs the object up and down.
/// </summary>
public class FloatingEffect : MonoBehaviour
{
    public float speed;
    public float distance;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A sine offset is added every frame, so the motion depends on frame rate and the drift
        // does not exactly cancel out.
        this.transform.position += new Vector3(0, Mathf.Sin(Time.time * speed) / 10 * distance, 0);
    }
}
