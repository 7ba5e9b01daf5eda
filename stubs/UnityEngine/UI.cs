// Stand-in for UnityEngine.UI (Unity UI package): Image and Button.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public class Button : MonoBehaviour
    {
    }
}
