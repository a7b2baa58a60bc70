// Stand-in for Unity's UI package (namespace UnityEngine.UI): only the Text that GameControll writes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
