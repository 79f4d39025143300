// Stand-in for the camera image effect BloomAndLensFlares (Unity's Standard Assets): a plain Behaviour.
public class BloomAndLensFlares : UnityEngine.MonoBehaviour
{
}
