// Stand-in for the Unity engine's UI and ads modules: UnityEngine.UI's Button (interactable) and
// Text (text). LevelComplete.cs only imports UnityEngine.Advertisements, so that namespace holds
// one empty class for the import to find.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
