/*
 * Types out its Text's current string one character per 0.04 s of scaled time, starting half a
 * second after Awake. Calling delay() captures that string, clears the field and restarts typing,
 * so 50 characters take 2 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{

    Text txt;
    string story;
    public static UITextTypeWriter instance;

    void Awake()
    {
        instance = this;
        Invoke("delay", 0.5f);

    }

    public IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.04f);
        }
    }

    public void delay()
    {
        StopCoroutine("PlayText");
        txt = GetComponent<Text>();
        story = txt.text;
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }



}
