using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands for the scene's animation and 2D physics: on the frame after a product appears under
/// this station, it is handed to the next trigger.
/// </summary>
public class Belt : MonoBehaviour
{
    public GameObject next;
    readonly List<GameObject> arrived = new List<GameObject>();

    void Update()
    {
        foreach (GameObject product in arrived)
        {
            if (product.activeSelf && product.transform.parent == transform)
                next.SendMessage("OnTriggerEnter2D", product.GetComponent<Collider2D>());
        }
        arrived.Clear();
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf && child.GetComponent<Collider2D>())
                arrived.Add(child.gameObject);
        }
    }
}
