// Stand-in for the camera image effect Vignetting (Unity's Standard Assets): a plain Behaviour.
public class Vignetting : UnityEngine.MonoBehaviour
{
}
