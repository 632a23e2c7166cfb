/*
 * Plays coin sound effects through one AudioSource, reachable via a static instance set to the
 * last component that started. Volume is reloaded from the saved sound setting and halved before
 * each sound.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CoinsSoundPlay : MonoBehaviour
{
    public AudioClip[] coins;
    private AudioSource au;
    public static CoinsSoundPlay instance;

    private void Start()
    {
        instance = this;
        au = GetComponent<AudioSource>();
        au.volume = PlayerPrefs.GetFloat("soundVolume") * .5f;
    }

    public void PlayCoins()
    {
        au.volume = PlayerPrefs.GetFloat("soundVolume") * .5f;
        if (coins.Length > 0) {
            au.PlayOneShot(coins[Random.Range(0, coins.Length)]);
        }
    }
    
    public void PlayCashOut()
    {
        au.volume = PlayerPrefs.GetFloat("soundVolume") * .5f;
        // Cash-out uses the seventh clip, so it plays only when at least seven clips are assigned.
        if (coins.Length > 6) {
            au.PlayOneShot(coins[6]);
        }
    }
}
