/*
 * On click, adds 100000 gold and refreshes the coins label counter.
 */
using UnityEngine;

public class BuyCoins : MonoBehaviour
{
    private void OnClick()
    {
        AppInfo.AddGold(100000);
        GameEventManager.ActivateCoinsLabelCounter();
        print("10000");
    }
}
