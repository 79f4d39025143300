/*
 * Shows gold-dependent text on two LetterControllers, using the gold count as an index into
 * topTexts and botTexts. AddGold only adds to the count. Update notices the change, clears both
 * lines and shows the entry for the new count. Once the count passes the end of an array, that
 * line is left empty.
 */
using UnityEngine;

public class GoldCounterController : MonoBehaviour {

    /// <summary>
    /// Starts at 0, so Start shows entry 0 of each array.
    /// </summary>
    private int currentGold;
    private int lastGold;

    public string[] topTexts;
    public string[] botTexts;

    public GameObject topLetterControllerGO;
    public GameObject botLetterControllerGO;

    private LetterController topLetterController;
    private LetterController botLetterController;

	// Use this for initialization
	void Start () {
		topLetterController = (LetterController) topLetterControllerGO.GetComponent("LetterController");
        botLetterController = (LetterController) botLetterControllerGO.GetComponent("LetterController");
        

        // Only a non-empty array is shown here; an empty one leaves that line blank.
        if (topTexts.Length > 0) topLetterController.SetText(topTexts[currentGold], new FadeInFadeOutBehavior());

        if (botTexts.Length > 0)  botLetterController.SetText(botTexts[currentGold], new FadeInFadeOutBehavior());
	}
	
	// Update is called once per frame
	void Update () {
	    // Gold added several times within one frame is handled as a single change.
	    if (currentGold != lastGold)
        {
            topLetterController.RemoveLetters();
            // Letters are removed even when the index is out of range, so the line goes blank
            // rather than showing stale text.
            if (currentGold < topTexts.Length) topLetterController.SetText(topTexts[currentGold], new FadeInFadeOutBehavior());

            botLetterController.RemoveLetters();
            if (currentGold < botTexts.Length) botLetterController.SetText(botTexts[currentGold], new FadeInFadeOutBehavior());

            lastGold = currentGold;
        }
	}

    public void AddGold(int newgold)
    {
        // A negative amount is also accepted; a count below zero would then index an array at a
        // negative position.
        currentGold += newgold;
    }
}
