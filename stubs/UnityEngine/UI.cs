// Stand-in for Unity's UI: texts and images keep what the scripts set on them.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int fontSize;
        public RectTransform rectTransform => (RectTransform)transform;

        protected virtual void Awake() { }
    }

    public class RawImage : MonoBehaviour
    {
        /// <summary>
        /// Color32 here, while Unity's RawImage.color is Color.
        /// </summary>
        public Color32 color = new Color32(255, 255, 255, 255);
    }
}
