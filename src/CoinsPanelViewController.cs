/*
 * Drives the coins panel's visibility from lobby events, through Show and Hide from
 * BaseViewController. It shows on connect-close, play-offline and create-bar clicks. It hides on
 * leaving a room, a CreateButClick click, closing the create panel, connect, the connecting panel
 * appearing and an age-select close.
 */
using UnityEngine;

public class CoinsPanelViewController : BaseViewController
{
    public delegate void Alert();

    public static event Alert showCoins;

    private void OnEnable()
    {
        GameEventManager.connectCloseButClick += new GameEventManager.Alert(Show);
        GameEventManager.playOfflineClick += new GameEventManager.Alert(Show);
        GameEventManager.createBarClick += new GameEventManager.Alert(Show);
        GameEventManager.leaveRoom += new GameEventManager.Alert(Hide);
        CreateButClick.click += Hide;
        GameEventManager.sendCloseCreateBut += new GameEventManager.Alert(Hide);
        GameEventManager.connect += new GameEventManager.Alert(Hide);
        GameEventManager.showConnectingPanel += new GameEventManager.Alert(Hide);
        GameEventManager.ageSelectCloseButClick += new GameEventManager.Alert(Hide);
    }

    private void OnDisable()
    {
        // Each handler removed here matches one added in OnEnable, so a disabled panel ignores
        // these events and repeated enable cycles do not stack handlers.
        GameEventManager.connectCloseButClick -= new GameEventManager.Alert(Show);
        GameEventManager.playOfflineClick -= new GameEventManager.Alert(Show);
        GameEventManager.createBarClick -= new GameEventManager.Alert(Show);
        GameEventManager.leaveRoom -= new GameEventManager.Alert(Hide);
        CreateButClick.click -= Hide;
        GameEventManager.sendCloseCreateBut -= new GameEventManager.Alert(Hide);
        GameEventManager.connect -= new GameEventManager.Alert(Hide);
        GameEventManager.showConnectingPanel -= new GameEventManager.Alert(Hide);
        GameEventManager.ageSelectCloseButClick -= new GameEventManager.Alert(Hide);
    }
}
