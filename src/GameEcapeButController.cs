/*
 * Keeps one flag per panel or alert, set and cleared by static show and close events. Each Escape
 * press closes the highest-priority open one, or pauses or resumes the game when none is open. The
 * flags are only current while the component is enabled, because OnEnable and OnDisable add and
 * remove the same twenty handlers.
 */
using UnityEngine;

public class GameEcapeButController : MonoBehaviour {

    /// <summary>
    /// Each flag is set by one show event, cleared by its close event and read only by
    /// SendBackClick; all start false.
    /// </summary>
    bool options;
    bool achieve;
    bool ageSelect;
    bool sharePopup;

    bool harbour;
    bool shop;

    bool noInternet;
    bool wait;

    bool cat;
    bool pause;

    void OnEnable() {
        GameEventManager.ach += AchieveShow;
        GameEventManager.achieveMenuCloseButClick += AchieveClose;
        GameEventManager.optionsButClick += OptionsShow;
        GameEventManager.closeOptionsButClick += OptionsClose;
        GameEventManager.startGameMenuButClick += AgeSelectShow;
        GameEventManager.ageSelectCloseButClick += AgeSelectClose;
        GameEventManager.harbourButClick += HarbourShow;
        GameEventManager.closeHarbourButClick += HarbourClose;
        GameEventManager.shopButClick += ShopShow;
        GameEventManager.closeShopButClick += ShopClose;

        Purchaser.showNoInternet += NoInternetShow;
        NoInternetAlertClose.closeClick += NoInternetClose;
        Purchaser.showWait += WaitShow;
        Purchaser.closeWait += WaitClose;

        GameEventManager.showCat += CatShow;
        GameEventManager.cancelCat += CatClose;
        GameEventManager.pause += PauseShow;
        GameEventManager.resume += PauseClose;

        GameEventManager.showSharePopup += SharePopupShow;
        GameEventManager.closeSharePopup += SharePopupClose;
    }

    /// <summary>
    /// Removes every handler added in OnEnable; the events are static, so a missed removal would
    /// keep calling into this component after it is disabled or destroyed.
    /// </summary>
    void OnDisable() {
        GameEventManager.ach -= AchieveShow;
        GameEventManager.achieveMenuCloseButClick -= AchieveClose;
        GameEventManager.optionsButClick -= OptionsShow;
        GameEventManager.closeOptionsButClick -= OptionsClose;
        GameEventManager.startGameMenuButClick -= AgeSelectShow;
        GameEventManager.ageSelectCloseButClick -= AgeSelectClose;
        GameEventManager.harbourButClick -= HarbourShow;
        GameEventManager.closeHarbourButClick -= HarbourClose;
        GameEventManager.shopButClick -= ShopShow;
        GameEventManager.closeShopButClick -= ShopClose;

        Purchaser.showNoInternet -= NoInternetShow;
        NoInternetAlertClose.closeClick -= NoInternetClose;
        Purchaser.showWait -= WaitShow;
        Purchaser.closeWait -= WaitClose;

        GameEventManager.showCat -= CatShow;
        GameEventManager.cancelCat -= CatClose;
        GameEventManager.pause -= PauseShow;
        GameEventManager.resume -= PauseClose;

        GameEventManager.showSharePopup -= SharePopupShow;
        GameEventManager.closeSharePopup -= SharePopupClose;
    }

    void OptionsShow() { options = true; }
    void OptionsClose() { options = false; }
    void AchieveShow() { achieve = true; }
    void AchieveClose() { achieve = false; }
    void AgeSelectShow() { ageSelect = true; }
    void AgeSelectClose() { ageSelect = false; }
    void SharePopupShow() { sharePopup = true; }
    void SharePopupClose() { sharePopup = false; }
    void HarbourShow() { harbour = true; }
    void HarbourClose() { harbour = false; }
    void ShopShow() { shop = true; }
    void ShopClose() { shop = false; }
    void NoInternetShow() { noInternet = true; }
    void NoInternetClose() { noInternet = false; }
    void WaitShow() { wait = true; }
    void WaitClose() { wait = false; }
    void CatShow() { cat = true; }
    void CatClose() { cat = false; }
    void PauseShow() { pause = true; }
    void PauseClose() { pause = false; }

    void Update() {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape triggers one
        // SendBackClick per press.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SendBackClick();
        }
    }

    /// <summary>
    /// Checks in a fixed priority: the alerts first, then the popups from cat down to options, and
    /// toggles pause only when none is open. Example: with shop and harbour both flagged, one press
    /// sends only the shop close event.
    /// </summary>
    void SendBackClick() {
        if (noInternet) {
            // Alerts are closed through their close components' OnClick, not an event; noInternet
            // and wait clear only when closeClick or closeWait fires.
            NoInternetAlertClose.instance.OnClick();
        } else if (wait) {
            WaitAlertClose.instance.OnClick();
        } else {
            if (cat) {
                GameEventManager.SendCancelCat();
            } else if (sharePopup) {
                GameEventManager.SendCloseSharePopup();
            } else if (achieve) {
                // Achievements, age select and options also send the edit-profile close event,
                // which no flag here tracks.
                GameEventManager.SendAchieveMenuCloseButClick();
                GameEventManager.SendEditProfileCloseButClick();
            } else if (shop) {
                GameEventManager.SendCloseShopButClick();
            } else if (harbour) {
                GameEventManager.SendCloseHarbourButClick();
            } else if (ageSelect) {
                GameEventManager.SendAgeSelectCloseButClick();
                GameEventManager.SendEditProfileCloseButClick();
            } else if (options) {
                GameEventManager.SendCloseOptionsButClick();
                GameEventManager.SendEditProfileCloseButClick();
            } else if (!pause) {
                GameEventManager.SendPause();
            } else {
                GameEventManager.SendResume();
            }
        }
    }
}
