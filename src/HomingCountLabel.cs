/*
 * Shows the homing count: takes pushed counts from homingCount, and on updateView reads the count
 * from AppInfo for the current level.
 */
using UnityEngine;

public class HomingCountLabel : BaseCountLabel {

    void OnEnable() {
        GameEventManager.homingCount += SetView;
        GameEventManager.updateView += UpdateView;
    }

    void OnDisable() {
        GameEventManager.homingCount -= SetView;
        GameEventManager.updateView -= UpdateView;
    }

    void UpdateView() {
        SetView(AppInfo.GetHomingsCount(AppInfo.GetLevel()));
    }
}
