// Stand-in for the camera image effect MotionBlur (Unity's Standard Assets): a plain Behaviour.
public class MotionBlur : UnityEngine.MonoBehaviour
{
}
