/*
 * Shows a distance as English words through a LetterController. SetDistance only stores the new
 * values, and Update redraws on the next frame whenever the stored distance has changed. Redrawing
 * removes the old letters at the stored speed, then sets the new text with a fade in and fade out.
 */
using UnityEngine;

public class DistanceCounterController : MonoBehaviour {

    private float currentDistance = 1.0f;
    private float lastDistance = 1.0f;

    public GameObject topLetterControllerGO;

    private LetterController topLetterController;
    private float currentSpeed;

	// Use this for initialization
	void Start () {
		// The controller is looked up once, so topLetterControllerGO must carry a LetterController
		// before Start runs.
		topLetterController = (LetterController) topLetterControllerGO.GetComponent("LetterController");

        NumberConverter nc = new NumberConverter();
        // The cast truncates, so 3.9 is shown as the word for 3.
        string text = nc.changeNumericToWords((int)currentDistance);
        topLetterController.SetText(text.ToLower(),new FadeInFadeOutBehavior());
	}
	
	// Update is called once per frame
	void Update () {
        // This is an exact float compare, so any change, even a fractional one, triggers a full
        // redraw.
        if (currentDistance != lastDistance)
        {
            topLetterController.RemoveLetters(currentSpeed);
            NumberConverter nc = new NumberConverter();
            string text = nc.changeNumericToWords((int)currentDistance);
            topLetterController.SetText(text.ToLower(), new FadeInFadeOutBehavior());

            lastDistance = currentDistance;
        }
	}

    public void SetDistance(float newdistance, float newspeed)
    {
        currentDistance = newdistance;
        currentSpeed = newspeed;
    }
}
