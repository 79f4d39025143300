/*
 * Fades a full-screen tint in from opaque at scene start, then fades it out and loads another
 * scene when Z or X is pressed. Alpha changes by fadeSpeed on each FixedUpdate step. The fade-out
 * only starts once the fade-in has finished.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

    public string previousLevel;
    public string nextLevel;

    private string levelSelection = "";

    private bool fadeFromBlack = true;
    /// <summary>
    /// Alpha for the fade-in, counting down from 1 to 0.
    /// </summary>
    private float fadeInValue = 1;

    private bool fadeToBlack;
    /// <summary>
    /// Starts at 0, so the fade-out begins fully transparent.
    /// </summary>
    private float fadeOutValue ;

    /// <summary>
    /// At 0.01 per step, each fade takes about 100 fixed steps.
    /// </summary>
    public float fadeSpeed = 0.01f;

    public GameObject fadeTextureGO;
    private Material fadeMaterial;

	// Use this for initialization
	void Start () {
	    fadeMaterial = fadeTextureGO.renderer.material;

        Color newColor = new Color(1f, 1f,1f, 1f);
        // Starts fully opaque so the first frame is covered before the fade-in runs.
        fadeMaterial.SetColor("_TintColor", newColor);
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.anyKey)
	        if (Input.GetKeyDown("z") && !string.IsNullOrEmpty(previousLevel))
	        {
	            levelSelection = previousLevel;
	            fadeToBlack = true;
	        }
	        else if (Input.GetKeyDown("x") && !string.IsNullOrEmpty(nextLevel)) {
	            levelSelection = nextLevel;
                fadeToBlack = true;
	        }

	}

    void FixedUpdate()
    {
        if (fadeInValue > 0)
        {
            Color newColor = fadeMaterial.GetColor("_TintColor");
            newColor.a = fadeInValue;

            fadeMaterial.SetColor("_TintColor", newColor);

            fadeInValue -= fadeSpeed;
            // Clamped so that the else branch can take over on the next step.
            if (fadeInValue < 0)
                fadeInValue = 0;
        }        
        else if (fadeToBlack)
        {
            Color newColor = fadeMaterial.GetColor("_TintColor");
            newColor.a = fadeOutValue;

            fadeMaterial.SetColor("_TintColor", newColor);

            fadeOutValue += fadeSpeed;
            // The scene loads on the first step past 1, after the tint has reached about full
            // alpha.
            if (fadeOutValue > 1.0f)
                Application.LoadLevel(levelSelection);
        }
    }
}
