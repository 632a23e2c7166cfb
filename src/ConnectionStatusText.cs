/*
 * Shows the Photon connection state on the attached UILabel, refreshed every 0.1 seconds with a
 * trailing dot animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConnectionStatusText : MonoBehaviour
{
    private UILabel label;
    string dots = string.Empty;
    int divider = 5;

    void Start()
    {
        label = GetComponent<UILabel>();

        StartCoroutine(IEUpdate());
    }

    IEnumerator IEUpdate()
    {
        int cntr = 0;

        while (true)
        {
            label.text = "Status: " + PhotonNetwork.connectionStateDetailed + GetDots(cntr);

            cntr = cntr < divider * 4 ? cntr + 1 : cntr = 0;

            yield return new WaitForSeconds(0.1f);
        }
    }

    string GetDots(int k)
    {
        // Only multiples of 5 change the dots, and other counts keep the stored value, so k = 5,
        // 10, 15, 20 gives none, one, two, then three dots.
        if (k % (divider * 4) == 0)
            dots = "...";
        else if (k % (divider * 3) == 0)
            dots = "..";
        else if (k % (divider * 2) == 0)
            dots = ".";
        else if (k % (divider * 1) == 0)
            dots = string.Empty;
        else
            return dots;

        return dots;
    }
}
