// Stand-in for TextMesh Pro (not the package, and no renderer): text components that keep what
// the scripts set.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }

    public class TMP_Text : Behaviour
    {
        public string text = "";
    }

    public class TextMeshPro : TMP_Text
    {
        public TextAlignmentOptions alignment;
        public float fontSize;
        public Color32 color;
    }
}
