// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}
