/*
 * Pre-builds 40 inactive copies of each prefab in objectToPool, queued under the prefab's name.
 * Create takes a copy out and activates it; Delete deactivates it and returns it to its name's
 * queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolingManager : MonoBehaviour
{
    public List<GameObject> objectToPool;
    public Dictionary<string, Queue<GameObject>> objects;

    private static PoolingManager instance;

    // Start is called before the first frame update
    private void Start()
    {
        PoolingManager.instance = this;

        this.objects = new Dictionary<string, Queue<GameObject>>();
        foreach (GameObject obj in this.objectToPool)
        {
            Queue<GameObject> queue = new Queue<GameObject>();
            for (int i =0; i< 40; i++)
            {
                GameObject newObj = Object.Instantiate(obj);
                // The pool fixes every copy's Animator speed at 7, so each prefab needs an
                // Animator component.
                newObj.GetComponent<Animator>().speed = 7;
                // Clones are renamed to the prefab name because Delete and ProducingElement's
                // input matching both look items up by name.
                newObj.name = obj.name;
                newObj.SetActive(false);
                queue.Enqueue(newObj);
            }
            this.objects.Add(obj.name, queue);
        }
    }

    public static GameObject Create(string name)
    {
        // Dequeue on an empty queue throws, so at most 40 copies of a name can be out at once. An
        // unknown name throws KeyNotFoundException.
        GameObject g = PoolingManager.instance.objects[name].Dequeue();
        g.SetActive(true);
        return g;
    }

    public static void Delete(GameObject g)
    {
        g.SetActive(false);
        PoolingManager.instance.objects[g.name].Enqueue(g);
    }
}
