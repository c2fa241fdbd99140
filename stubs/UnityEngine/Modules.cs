// Stand-in for Unity's UI, scene, event and navigation modules, as far as the scripts call them.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        /// <summary>
        /// Unclamped field here; Unity clamps fillAmount to the range 0 to 1.
        /// </summary>
        public float fillAmount;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);

        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
