// Stand-in for the Invector third-person controller's character (Invector.vCharacter): its health alone.
namespace Invector
{
    public class vCharacter : UnityEngine.MonoBehaviour
    {
        public float currentHealth;
    }
}
