// A plain stand-in for the Unity engine's UI, events and scenes, and for the Unity Ads service,
// which cannot run here.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Image : Component
    {
        float fill = 1f;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }

    public class Scrollbar : Component
    {
        float current;

        public float value { get => current; set => current = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        // For the host: what LoadScene builds under this build index.
        public static void Register(int buildIndex, Action build) { scenes[buildIndex] = build; }

        // Destroys every object not kept with DontDestroyOnLoad, builds the scene, then wakes it.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject o in Engine.objects.ToArray()) {
                if (!o.kept && o.transform.parent == null) {
                    Object.Destroy(o);
                }
            }
            Engine.loading = true;
            scenes[sceneBuildIndex]();
            Engine.loading = false;
            Engine.Awake();
        }
    }
}

namespace UnityEngine.Advertisements
{
    // Stands in for the Unity Ads service: no network and no ad, only a line that says one was shown.
    public static class Advertisement
    {
        public static void Show() { Console.WriteLine("Advertisement shown"); }
    }
}
