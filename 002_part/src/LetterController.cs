/// <summary>
/// Builds text on screen from letter prefabs, placing them as children of this object in a grid of
/// numLinesHigh rows, each no wider than lineLength, where a letter's width is the sum of its
/// LetterSpacing margins. SetText splits the text into lines and words and moves to the next row
/// when a word won't fit. AddWord then hands each character to AddLetter, which places it on the
/// first row at or after the requested one that still has room. Awake must run before SetText
/// because it creates the per-row lists. RemoveLetters hands the letters over to physics, empties
/// the rows and restarts at the top row.
/// </summary>
[System.Serializable]
public class LetterController : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Parallel to alphabet: entry j is the prefab for the character at alphabet index j.
  /// </summary>
  public UnityEngine.GameObject[] pictoAlphabet;
  
  private string alphabet;
  
  /// <summary>
  /// One list per row, holding that row's placed letter objects in order.
  /// </summary>
  private System.Collections.ArrayList[] letters;
  
  public float lineLength;
  
  public int numLinesHigh;
  
  public float lineHeight;
  
  /// <summary>
  /// Row where SetText continues; kept between calls so new text is appended until RemoveLetters
  /// resets it.
  /// </summary>
  private int currentLine;
  
  public LetterController() {
    this.alphabet = "abcdefghijklmnopqrstuvwxyz 1234567890";
  }
  public virtual void Awake() {
    this.letters = new System.Collections.ArrayList[this.numLinesHigh];
    for (var i = 0;
     i < this.numLinesHigh; i++)
    {
      this.letters[i] = new System.Collections.ArrayList();
    }
    this.currentLine = 0;
  }
  public virtual void Update() {
  }
  public virtual void SetText(string text, LetterBehavior letterBehavior) {
    var lines = new string[1];
    // '$' forces a line break, since currentLine is advanced after each segment.
    if (text.Contains("$"))
    {
      lines = text.Split('$');
    }
    else
    {
      lines[0] = text;
    }
    foreach (var line in lines)
    {
      var words = line.Split(' ');
      foreach (var word in words)
      {
        // A lone "&" becomes two spaces, with no fit check.
        if (word == "&")
        {
          this.AddLetter(' ', this.currentLine, letterBehavior);
          this.AddLetter(' ', this.currentLine, letterBehavior);
        }
        else
        {
          var wordLength = this.GetWordLength(word);
          var lineLength = this.GetLineLength(this.currentLine);
          // Example: lineLength 10, row width 7, word width 4 gives 11 > 10, so the word starts
          // the next row; AddWord's trailing space is not counted here.
          if (lineLength + wordLength > this.lineLength)
          {
            // Past the last row, GetLineLength returns -1 and AddLetter finds no row, so the
            // remaining text is dropped.
            this.currentLine += 1;
          }
          this.AddWord(word, this.currentLine, letterBehavior);
        }
      }
      this.currentLine += 1;
    }
  }
  public virtual float GetLineLength(int lineNumber) {
    // -1 marks a row number outside the grid.
    var lineLength = -1f;
    if (lineNumber < this.numLinesHigh)
    {
      lineLength = 0;
      var lineLetters = this.letters[lineNumber];
      for (var i = 0;
       i < lineLetters.Count; i++)
      {
        var numObject = ((UnityEngine.GameObject)(lineLetters[i]));
        var script = ((LetterSpacing)(numObject.GetComponent("LetterSpacing")));
        lineLength += (script.leftMargin + script.rightMargin);
      }
    }
    return lineLength;
  }
  public virtual float GetWordLength(string word) {
    var wordLength = 0f;
    // Empty words, "\n" and a lone backslash measure zero.
    if (word == "\n" || word.Length == 0 || word == "\\")
    {
      return wordLength;
    }
    foreach (char character in word)
    {
      // A backslash ends the word, as it does in AddWord, so both stop at the same character.
      if (character == '\\')
      {
        return wordLength;
      }
      var j = this.alphabet.IndexOf(char.ToLower(character));
      if (j < 0)
      {
        // Characters outside alphabet add no width; AddLetter drops them too.
        continue;
      }
      var prefab = this.pictoAlphabet[j];
      // The width is read by briefly instantiating the prefab, then destroying it.
      var obj = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(prefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
      var script = ((LetterSpacing)(obj.GetComponent("LetterSpacing")));
      wordLength += (script.leftMargin + script.rightMargin);
      UnityEngine.Object.Destroy(obj);
    }
    return wordLength;
  }
  public virtual void AddWord(string word, int minLine, LetterBehavior letterBehavior) {
    if (word.Length > 0)
    {
      foreach (char character in word)
      {
        if (character == '\\')
        {
          // Returning here also skips the word's trailing space.
          return;
        }
        this.AddLetter(character, minLine, letterBehavior);
      }
      this.AddLetter(' ', minLine, letterBehavior);
    }
  }
  public virtual void AddLetter(char rawLetter, int minLine, LetterBehavior letterBehavior) {
    // Lowercasing lets capitals use the lowercase prefab.
    var letter = rawLetter.ToString().ToLower()[0];
    if (!this.alphabet.Contains(letter.ToString()))
    {
      UnityEngine.Debug.Log((("does not contain " + letter) + ";"));
      return;
    }
    var j = this.alphabet.IndexOf(letter);
    var prefab = this.pictoAlphabet[j];
    var obj = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(prefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
    var script = ((LetterSpacing)(obj.GetComponent("LetterSpacing")));
    var letterLength = script.leftMargin + script.rightMargin;
    var newCurrentLine = -1;
    var lineStart = 0f;
    var canInsert = false;
    // Every row from minLine down is checked, but canInsert keeps the first one with room, which
    // may be lower than minLine without currentLine changing.
    for (var currentLine = minLine;
     currentLine < this.numLinesHigh; currentLine++)
    {
      var thisLineLength = this.GetLineLength(currentLine);
      if (!canInsert && thisLineLength <= this.lineLength - letterLength)
      {
        newCurrentLine = currentLine;
        lineStart = thisLineLength + script.leftMargin;
        canInsert = true;
      }
    }
    if (newCurrentLine == -1)
    {
      UnityEngine.Object.Destroy(obj);
      return;
    }
    obj.transform.parent = this.gameObject.transform;
    obj.transform.localPosition = UnityEngine.Vector3.zero;
    obj.transform.localRotation = UnityEngine.Quaternion.identity;
    // Kinematic while displayed; RemoveLetters clears this.
    if (obj.rigidbody)
    {
      obj.rigidbody.isKinematic = true;
    }
    // Equals lineLength/2 - lineStart, so rows fill toward negative x. Example: lineLength 10, row
    // width 3, leftMargin 0.5 gives lineStart 3.5 and xPos 1.5.
    var xPos = this.lineLength - lineStart - this.lineLength / 2f;
    // Row 0 is highest. Example: numLinesHigh 3, lineHeight 2 gives y 4, 2, 0 for rows 0, 1, 2.
    var yPos = (this.lineHeight/2f) +
    (this.numLinesHigh - newCurrentLine) * this.lineHeight -
    this.numLinesHigh * this.lineHeight/2f;
    obj.transform.localPosition = new UnityEngine.Vector3(xPos, yPos, obj.transform.localPosition.z);
    // Only the object, its children and grandchildren get layer 13.
    obj.layer = 13;
    foreach (UnityEngine.Transform child in obj.transform)
    {
      child.gameObject.layer = 13;
      foreach (UnityEngine.Transform grandchild in child)
      {
        grandchild.gameObject.layer = 13;
      }
    }
    // RemoveLetters later drives this controller's displayBehavior and removeBehavior.
    var letterBehaviorController = ((LetterBehaviorController)(obj.AddComponent("LetterBehaviorController")));
    letterBehaviorController.letterBehavior = letterBehavior;
    var lineLetters = this.letters[newCurrentLine];
    // Recording the letter makes GetLineLength count it for later placements.
    lineLetters.Add(obj);
  }
  public virtual void RemoveLetters(float speed) {
    foreach (var lineLetters in this.letters)
    {
      for (var i = 0;
       i < lineLetters.Count; i++)
      {
        var numObject = ((UnityEngine.GameObject)(lineLetters[i]));
        // Unity names clones with "(Clone)", so these space letters are destroyed at once rather
        // than released.
        if (numObject.name == "letter_space(Clone)")
        {
          UnityEngine.Object.Destroy(numObject);
          continue;
        }
        var script = ((LetterBehaviorController)(numObject.GetComponent("LetterBehaviorController")));
        // Ends display and starts removal before the letter is handed to physics.
        script.displayBehavior.hasFinishedDisplaying = true;
        script.removeBehavior.startBehavior = true;
        numObject.rigidbody.isKinematic = false;
        // Moved 5 units along world z, given x velocity speed, then unparented so it stops
        // following this object.
        numObject.transform.position = new UnityEngine.Vector3(numObject.transform.position.x, numObject.transform.position.y, numObject.transform.position.z + 5f);
        numObject.rigidbody.velocity = new UnityEngine.Vector3(speed, 0, 0);
        numObject.transform.parent = null;
      }
      // Cleared rows no longer track the released letters; currentLine returns to the top row.
      lineLetters.Clear();
    }
    this.currentLine = 0;
  }
  /// <summary>
  /// Same as the other overload, but sets no velocity and checks for a missing controller.
  /// </summary>
  public virtual void RemoveLetters() {
    foreach (var lineLetters in this.letters)
    {
      for (var i = 0;
       i < lineLetters.Count; i++)
      {
        var numObject = ((UnityEngine.GameObject)(lineLetters[i]));
        if (numObject.name == "letter_space(Clone)")
        {
          UnityEngine.Object.Destroy(numObject);
          continue;
        }
        var script = ((LetterBehaviorController)(numObject.GetComponent("LetterBehaviorController")));
        if (script != null)
        {
          script.displayBehavior.hasFinishedDisplaying = true;
        }
        if (script != null)
        {
          script.removeBehavior.startBehavior = true;
        }
        numObject.rigidbody.isKinematic = false;
        numObject.transform.position = new UnityEngine.Vector3(numObject.transform.position.x, numObject.transform.position.y, numObject.transform.position.z + 5f);
        numObject.transform.parent = null;
      }
      lineLetters.Clear();
    }
    this.currentLine = 0;
  }
}
