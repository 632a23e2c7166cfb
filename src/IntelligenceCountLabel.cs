/*
 * Shows the intelligence count: takes pushed counts from intelligenceCount, and on updateView
 * reads the count from AppInfo for the current level.
 */
using UnityEngine;

public class IntelligenceCountLabel : BaseCountLabel {

    void OnEnable() {
        GameEventManager.intelligenceCount += SetView;
        GameEventManager.updateView += UpdateView;
    }

    void OnDisable() {
        GameEventManager.intelligenceCount -= SetView;
        GameEventManager.updateView -= UpdateView;
    }

    void UpdateView() {
        SetView(AppInfo.GetIntelligencesCount(AppInfo.GetLevel()));
    }
}
