/*
 * Spawns NumberOfNPC yellow "@" text objects in Start, using TextMeshPro components when SpawnType
 * is 0 and legacy TextMesh components for any other value.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {


        }


        // Use this for initialization
        void Start()
        {


            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Any nonzero SpawnType takes the TextMesh path, which reads TheFont, so that
                // field must be assigned.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    // Every spawned object sits at the origin, so all of them overlap in one spot.
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMeshPro text = go.AddComponent<TextMeshPro>();
                    text.alignment = TextAlignmentOptions.Center;
                    text.fontSize = 96;
                    text.text = "@";
                    text.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMesh text = go.AddComponent<TextMesh>();
                    // The renderer's shared material is taken from TheFont, so the mesh draws with
                    // that font's material.
                    text.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    text.font = TheFont;
                    text.anchor = TextAnchor.MiddleCenter;
                    text.fontSize = 96;
                    text.color = new Color32(255, 255, 0, 255);
                    text.text = "@";
                }
            }

        }
    }
}
