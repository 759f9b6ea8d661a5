// Plain stand-in for the Unity engine (not Unity's code): UI components and scene loading.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built at the end of the frame, by the builder registered under that name.
        public static void LoadScene(string sceneName)
        {
            // Only records the name; unlike Unity, no check that the scene exists.
            Motor.escenaPedida = sceneName;
        }
    }
}
