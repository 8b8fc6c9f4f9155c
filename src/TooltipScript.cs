/*
 * Shows a tooltip prefab, loaded from Resources and parented under the "Canvas" object, while the
 * pointer hovers. Entered creates it and records the pointer position. Update keeps it at the
 * mouse, offset near the bottom and right edges, and calls Exited to destroy it once the pointer
 * moves more than 140 pixels from that start.
 */
using UnityEngine;


public class TooltipScript : MonoBehaviour
{
    private GameObject tooltip;
    public string text;

    public Vector3 startPos = new Vector3();
    public float size = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (tooltip)
        {
            tooltip.GetComponent<MouseOverTooltip>().testo.text = text;

            if (isInsideScreen())
            {
                tooltip.transform.position = Input.mousePosition;
            }
            else
            {
                // At or below 150 pixels from the bottom the tooltip is lifted 150 pixels; a mouse
                // y of 100 puts it at 250.
                Vector3 myV = Input.mousePosition;
                myV.y += 150;
                tooltip.transform.position = myV;
            }
            if (!isInsideRight())
            {
                Vector3 myV = tooltip.transform.position;
                // A pointer x of 650 or more shifts the tooltip 150 pixels left.
                myV.x -= 150;
                tooltip.transform.position = myV;
            }
            if (Vector3.Distance(Input.mousePosition, startPos) > 140)
            {
                Exited();
            }
        }
    }

    private bool isInsideScreen()
    {
        if (Input.mousePosition.y > 150)
        {
            return true;
        }
        return false;
    }

    private bool isInsideRight()
    {
        if (Input.mousePosition.x < 650)
        {
            return true;
        }
        return false;
    }

    public void Entered()
    {
        if (!tooltip)
        {
            tooltip = Instantiate(Resources.Load("Tooltip") as GameObject, GameObject.Find("Canvas").transform);
            tooltip.transform.localScale = new Vector3(size, size, size);
            startPos = Input.mousePosition;
        }
        tooltip.GetComponent<MouseOverTooltip>().testo.text = text;
    }

    public void Exited()
    {
        if (tooltip)
        {
            Destroy(tooltip);
            tooltip = null;
        }
    }
}
