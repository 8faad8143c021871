/*
 * Makes the attached Text blink while the object is enabled, switching its colour between clear
 * and white every 0.2 seconds; the loop restarts on each enable and stops on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Blink : MonoBehaviour
{
    Text _text;

    Coroutine _blink;

    void Awake()
    {
        _text = GetComponent<Text>();
    }

    void OnEnable()
    {
        _blink = StartCoroutine(BlinkMe());
    }

    void OnDisable()
    {
        if (_blink != null)
            StopCoroutine(_blink);
    }

    IEnumerator BlinkMe()
    {
        while (true)
        {
            print("color change");
            // Any nonzero alpha counts as visible, and the visible state is always plain white.
            if (_text.color.a > 0)
            {
                _text.color = Color.clear;
            }
            else
            {
                _text.color = Color.white;
            }

            yield return new WaitForSeconds(.2f);
        }
    }
}
