/*
 * Mirrors srcText's string into the Text on this object every frame, assigning only when the two
 * differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCopy : MonoBehaviour
{
    public Text srcText;
    Text self;
    void Awake()
    {
        self = GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        if (self.text != srcText.text)
        {
            self.text = srcText.text;
        }
    }
}
