// Stand-in for TMPro (TextMesh Pro): TextMeshProUGUI text component.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }

        public void SetText(string sourceText) => text = sourceText;
    }
}
