/// <summary>
/// Keeps the LetterController found on letterObject once Start runs.
/// </summary>
[System.Serializable]
public class WizardTypewriter : UnityEngine.MonoBehaviour
{
  public string alphabet;
  
  public UnityEngine.GameObject letterObject;
  
  private LetterController letterController;
  
  public virtual void Start() {
    this.letterController = ((LetterController)(this.letterObject.GetComponent("LetterController")));
  }
}
