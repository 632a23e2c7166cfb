/*
 * When the menu starts, unpauses audio, announces that pausing is not allowed, and then starts the
 * persistent music player.
 */
using System.Collections;
using UnityEngine;

public class MenuMusicAutoPlay : MonoBehaviour
{
    private static bool isLoaded;

	private IEnumerator Start ()
    {
        AudioListener.pause = false;
        GameEventManager.SendCanNOTPause();

        // isLoaded is static, so the intro and its extra 2.4 seconds of waiting happen only on the
        // first menu load in a run.
        if (!isLoaded) {
            isLoaded = true;
            yield return new WaitForSeconds(1.5f);
            SoundPlay.instance.PlayMenuIntro();
            yield return new WaitForSeconds(0.9f);
        }

        yield return new WaitForSeconds(.1f);
        MusicPlayer.Instance.Play();
    }
}
