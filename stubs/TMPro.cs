// Stand-in for TextMesh Pro's text component: it only holds the text that the scripts set.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
    }
}
