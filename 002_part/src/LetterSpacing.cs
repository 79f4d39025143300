/// <summary>
/// Holds a letter's left and right margins, whose sum LetterController uses as its width; when
/// selected in the editor, draws a red line leftMargin to the right and a blue line rightMargin to
/// the left.
/// </summary>
[System.Serializable]
public class LetterSpacing : UnityEngine.MonoBehaviour
{
  public float leftMargin;
  
  public float rightMargin;
  
  public virtual void OnDrawGizmosSelected() {
    UnityEngine.Gizmos.color = UnityEngine.Color.red;
    var leftPos = this.transform.position + (UnityEngine.Vector3.right * leftMargin);
    var top = UnityEngine.Vector3.up * 5;
    var bottom = -UnityEngine.Vector3.up * 5;
    UnityEngine.Gizmos.DrawLine(leftPos + top, leftPos + bottom);
    UnityEngine.Gizmos.color = UnityEngine.Color.blue;
    var rightPos = this.transform.position + ((-UnityEngine.Vector3.right) * rightMargin);
    UnityEngine.Gizmos.DrawLine(rightPos + top, rightPos + bottom);
  }
}
