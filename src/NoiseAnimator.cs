/*
 * While enabled, animates a noise texture by jumping its UV offset to a random spot, frequency
 * times per second.
 */
using System.Collections;
using UnityEngine;

public class NoiseAnimator : MonoBehaviour
{
    UITexture tex;
    public int frequency = 10;

    private void Awake()
    {
        tex = GetComponent<UITexture>();
    }
    
    private void OnEnable()
    {
        StartCoroutine(IEUpdate());
    }

    private IEnumerator IEUpdate()
    {
        while (true) {
            // Each axis gets a random float between -100 and 100, and the rect keeps a size of 1
            // by 1.
            Vector2 offset = new Vector2(Random.Range(-100,100f), Random.Range(-100,100f));
            tex.uvRect = new Rect(offset.x, offset.y, 1, 1);
            // At frequency 10 the wait is 0.1 seconds, while a frequency of 0 makes the wait
            // infinite.
            yield return new WaitForSeconds(1f / frequency);
        }
    }
}
