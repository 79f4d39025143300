/*
 * Shows one string from texts at a time through a LetterController, stepping with the arrow keys.
 * The old letters are cleared before the new text is set with a FadeInFadeOutBehavior.
 */
using UnityEngine;

[System.Serializable]
public class WizardText : MonoBehaviour {

    public GameObject letterControllerGO;
    private LetterController letterController;
    public int currentText;
    public string[] texts;

    public void Start () {
        letterController = letterControllerGO.GetComponent("LetterController") as LetterController;
        if(texts.Length > 0)
            letterController.SetText(texts[currentText], new FadeInFadeOutBehavior());
    }

    public void Update () {
        if(Input.anyKey) {
            // Right arrow can move currentText to texts.Length, one past the last entry; the
            // letters are cleared and nothing is shown until left arrow steps back.
            if (Input.GetKeyDown(KeyCode.RightArrow) && currentText < texts.Length) {
                currentText++;
                letterController.RemoveLetters();
                if(currentText < texts.Length)
                    letterController.SetText(texts[currentText], new FadeInFadeOutBehavior());
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow) && currentText > 0) {
                currentText--;
                letterController.RemoveLetters();
                if(currentText < texts.Length)
                    letterController.SetText(texts[currentText], new FadeInFadeOutBehavior());
            }
        }
    }

    public void Main () {}
}
