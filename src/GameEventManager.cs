/*
 * Acts as a global static message hub that lets game, UI, audio, ad, purchase and network code
 * signal each other without holding references. A sender calls a static Send, Show or Add method,
 * which passes its arguments unchanged to every handler subscribed to the matching static event,
 * or does nothing if no handler is subscribed. The subscriber lists are the only state, and they
 * are shared by everything that uses the class. Handlers run synchronously, one after another in
 * the order they were added with +=. They stay referenced by the static events until removed with
 * -=.
 */
using UnityEngine;

/// <summary>
/// Although it derives from MonoBehaviour, every member is static, so no instance is required for
/// any event or wrapper to work.
/// </summary>
public class GameEventManager : MonoBehaviour
{
    /// <summary>
    /// The Alert delegate is used here before its declaration on the next line, which C# allows
    /// because member order inside a type does not matter.
    /// </summary>
    public static event Alert updateView;
	public delegate void Alert();

    /// <summary>
    /// Field-like events can only be invoked from inside this class, so outside code must raise
    /// each one through its wrapper method below.
    /// </summary>
    public static event IntDelegate addGold;
    public delegate void IntDelegate(int count);

    /// <summary>
    /// These int-payload events carry a single value that is forwarded untouched, with no range or
    /// sign check.
    /// </summary>
    public static event IntDelegate superbombCount;
    public static event IntDelegate homingCount;
    public static event IntDelegate intelligenceCount;
    public static event IntDelegate coinsReward;
    /// <summary>
    /// The wrapper for showAgeSelectPopup names its argument epochId, and the wrapper for
    /// showAchieveById names its argument achieveId. Handlers receive those values as the plain int
    /// count parameter.
    /// </summary>
    public static event IntDelegate showAgeSelectPopup;
    public static event IntDelegate showAchieveById;
    public static event IntDelegate shareLinkId;
    public static event IntDelegate enemyAvatarId;
    public static event IntDelegate enemyRating;
    public static event IntDelegate myMessage;
    public static event IntDelegate enemyMessage;

    /// <summary>
    /// The Alert events below carry no data, so handlers that need context must read it from
    /// elsewhere when they fire.
    /// </summary>
    public static event Alert showCount;
    public static event Alert showFSBanner;
    public static event Alert forceShowFSBanner;
    public static event Alert buyCat;
    public static event Alert cancelCat;
    public static event Alert showCat;
    public static event Alert showNoadsWindow;
    /// <summary>
    /// canPause and canNOTPause are independent events, and nothing here records which was raised
    /// last. Any "current" pause permission lives only in subscribers. The same holds for the
    /// isPurchasingNow/isNOTPurchasingNow pair.
    /// </summary>
    public static event Alert canPause;
    public static event Alert canNOTPause;
    public static event Alert resetCounter;
    public static event Alert isPurchasingNow;
    public static event Alert isNOTPurchasingNow;
    /// <summary>
    /// pause and resume are not paired or counted here, so raising pause twice runs its handlers
    /// twice.
    /// </summary>
    public static event Alert pause;
    public static event Alert resume;
    public static event Alert disableBannerOnStartScene;
    public static event Alert playOfflineClick;
    /// <summary>
    /// The enable and disable events for music and sound store no flag, so repeated calls simply
    /// re-run the handlers. The button-click events further down are separate signals from these.
    /// </summary>
    public static event Alert enableMusic;
    public static event Alert disableMusic;
    public static event Alert enableSound;
    public static event Alert disableSound;
    public static event Alert musicButClick;
    public static event Alert soundButClick;
    public static event Alert showQuarters;
    public static event Alert harbourButClick;
    public static event Alert closeHarbourButClick;
    public static event Alert shopButClick;
    public static event Alert closeShopButClick;
    public static event Alert pauseMenuButClick;
    public static event Alert continueButClick;
    public static event Alert playFinishMusic;
    public static event Alert leaderBoardButClick;
    public static event Alert closeLeaderBoardButClick;
    public static event Alert optionsButClick;
    public static event Alert closeOptionsButClick;
    public static event Alert startGameMenuButClick;
    public static event Alert ageSelectCloseButClick;
    public static event Alert achieveMenuCloseButClick;
    public static event Alert editProfileCloseButClick;
    public static event Alert closeAgeSelectPopup;
    public static event Alert ancientButClick;
    public static event Alert medievalButClick;
    public static event Alert modernButClick;
    public static event Alert showSeaWolfAchieve;
    public static event Alert showFleetAdmiralAchieve;
    public static event Alert showGeniusOfStrategyAchieve;
    public static event Alert showSniperAchieve;
    public static event Alert showSurvivalAchieve;
    public static event Alert showSharpEyeAchieve;
    public static event Alert showPetOfFortuneAchieve;
    public static event Alert showManOfCourageAchieve;
    public static event Alert showInvincibleWarriorAchieve;
    public static event Alert showSharePopup;
    public static event Alert backButClick;
    public static event Alert playButClick;
    public static event Alert randomButClick;
    public static event Alert closeSharePopup;
    public static event Alert successShare;
    public static event Alert chooseBarClick;
    public static event Alert createBarClick;
    public static event Alert showCreateBut;
    public static event Alert hideCreateBut;
    public static event Alert showLeaveBut;
    public static event Alert hideLeaveBut;
    public static event Alert superbombButClick;
    public static event Alert homingButClick;
    public static event Alert intelligenceButClick;
    public static event Alert superbombLaunch;
    public static event Alert homingLaunch;
    public static event Alert intelligenceLaunch;
    /// <summary>
    /// These connection events are raised only when some code calls their wrappers, and no ordering
    /// between them is enforced here. For example, connectionSuccess can fire without connecting
    /// having fired first.
    /// </summary>
    public static event Alert connect;
    public static event Alert connecting;
    public static event Alert connectionSuccess;
    public static event Alert connectionFailed;
    public static event Alert showConnectingPanel;
    public static event Alert enemyConnected;
    public static event Alert enemyDisconnected;
    public static event Alert playerReadyToLocateShips;
    public static event Alert enemyReadyToLocateShips;
    public static event Alert connectCloseButClick;
    public static event Alert leaveRoom;
    public static event Alert connectionLostConfirmButClick;
    /// <summary>
    /// connectionLostPopupShow forwards a ConnectionLostReason value as given. Its delegate type is
    /// declared on the following line.
    /// </summary>
    public static event ConnectionLostReasonDelegate connectionLostPopupShow;
    public delegate void ConnectionLostReasonDelegate(ConnectionLostReason reason);
    public static event Alert showCreateProfilePanel;
    public static event Alert showOnlinePanels;
    public static event Alert chatButtonClick;
    public static event Alert chatBackButtonClick;
    public static event Alert closeEditProfile;
    public static event Alert playerMoveEvent;
    public static event Alert enemyMoveEvent;
    /// <summary>
    /// ipv6Event and ipv4Event are raised by SendEipv6Event and SendEipv4Event, whose names differ
    /// slightly from the events.
    /// </summary>
    public static event Alert ipv6Event;
    public static event Alert ipv4Event;
    /// <summary>
    /// Despite its name, this is an event, not a method. It is raised by SendCloseCreateBut.
    /// </summary>
    public static event Alert sendCloseCreateBut;
    public static event Alert showCatChristmas;
    public static event Alert disableAds;
    /// <summary>
    /// ach is raised by ShowAchievements rather than by a method named after the event.
    /// </summary>
    public static event Alert ach;

    /// <summary>
    /// The V3Delegate events receive a single Vector3 point, passed by value, so handlers cannot
    /// change the sender's vector.
    /// </summary>
    public static event V3Delegate showSplash;
    public delegate void V3Delegate(Vector3 v);
    public static event V3Delegate showExplosion;
    public static event V3Delegate setBulletPos;
    /// <summary>
    /// In V3BoolBoolDelegate, the b and c parameters receive horizontal and playSound, in that
    /// order, from the wrappers. Swapping arguments at a call site would compile silently.
    /// </summary>
    public static event V3BoolBoolDelegate showManyExplosions;
    public static event V3BoolBoolDelegate showManySplashes;
    public delegate void V3BoolBoolDelegate(Vector3 v, bool b, bool c);
    public delegate void V3BoolDelegate(Vector3 v, bool b);

    /// <summary>
    /// IntIntDelegate is declared further down at shipGoldIndicator. cellClick passes x then y.
    /// </summary>
    public static event IntIntDelegate cellClick;
    /// <summary>
    /// The bool for these two cell-click events is the superbomb flag, according to their wrappers.
    /// The two int parameters are x and y.
    /// </summary>
    public static event IntIntBoolDelegate playerCellClick;
    public static event IntIntBoolDelegate enemyCellClick;
    public delegate void IntIntBoolDelegate(int i1, int i2, bool b);

    /// <summary>
    /// Both events share BoolDelegate, whose parameter is named positive. forcedGameOver's wrapper
    /// passes its win argument into that same slot.
    /// </summary>
    public static event BoolDelegate reaction;
    public static event BoolDelegate forcedGameOver;
    public delegate void BoolDelegate(bool positive);
    /// <summary>
    /// Texture2D is a reference type, so every achieveImage handler receives the same texture
    /// object, and changes made by one handler are visible to the others.
    /// </summary>
    public static event Texture2DDelegate achieveImage;
    public delegate void Texture2DDelegate(Texture2D t);
    /// <summary>
    /// The string events forward the text as given. A null or empty string reaches handlers
    /// unchanged.
    /// </summary>
    public static event StringDelegate roomName;
    public static event StringDelegate enemyName;
    public delegate void StringDelegate(string s);

    /// <summary>
    /// For shipGoldIndicator, i1 carries the ship id and i2 the gold count, as named in
    /// ShowShipGoldIndicator.
    /// </summary>
    public static event IntIntDelegate shipGoldIndicator;
    public delegate void IntIntDelegate(int i1, int i2);

    /// <summary>
    /// Forwards count to every addGold handler with no validation, so zero or negative values pass
    /// through. For example, AddGold(50) with two subscribers calls each handler once with 50.
    /// </summary>
    public static void AddGold(int count)
    {
        // A null event means no handler is subscribed. Invoking it in that state would throw
        // NullReferenceException, so the check turns the call into a no-op instead.
        if (addGold != null)
        {
            // The multicast invocation runs handlers in subscription order. If one throws, the
            // later ones are skipped and the exception propagates to AddGold's caller.
            addGold(count);
        }
    }

    /// <summary>
    /// Relays the positive flag to reaction subscribers. The flag is not interpreted here.
    /// </summary>
    public static void SendCoinsLabelReaction(bool positive)
    {
        if (reaction != null)
            reaction(positive);
    }

    /// <summary>
    /// Passes the ship id and gold count, in that order, as the two ints of shipGoldIndicator.
    /// </summary>
    public static void ShowShipGoldIndicator(int shipId, int goldCount)
    {
        if (shipGoldIndicator != null)
            shipGoldIndicator(shipId, goldCount);
    }

    /// <summary>
    /// Raises showCount. The method name and event name differ, so search for showCount when
    /// looking for its handlers.
    /// </summary>
    public static void ActivateCoinsLabelCounter()
    {
        if (showCount != null)
            showCount();
    }
    
    /// <summary>
    /// Each count wrapper reports its count value as given. The counts are not stored here, so a
    /// handler that subscribes later does not see earlier values.
    /// </summary>
    public static void SendSuperbombCount(int count)                { if (superbombCount != null)                   superbombCount(count); }
    public static void SendHomingCount(int count)                   { if (homingCount != null)                      homingCount(count); }
    public static void SendIntelligenceCount(int count)             { if (intelligenceCount != null)                intelligenceCount(count); }

    /// <summary>
    /// The launch events are separate from the button-click events two lines further down. Raising
    /// one does not raise the other.
    /// </summary>
    public static void SendSuperbombLaunch() { if (superbombLaunch != null) superbombLaunch(); }
    public static void SendHomingLaunch() { if (homingLaunch != null) homingLaunch(); }
    public static void SendIntelligenceLaunch() { if (intelligenceLaunch != null) intelligenceLaunch(); }

    public static void SendSuperbombButClick() { if (superbombButClick != null) superbombButClick(); }
    public static void SendHomingButClick() { if (homingButClick != null) homingButClick(); }
    public static void SendIntelligenceButClick() { if (intelligenceButClick != null) intelligenceButClick(); }
    
    /// <summary>
    /// Every one-line wrapper from here on follows the same pattern: check for subscribers, then
    /// invoke synchronously with the arguments unchanged.
    /// </summary>
    public static void SendUpdateView()								{ if (updateView != null)					updateView(); }
    /// <summary>
    /// Raises the generic ach event. It does not raise any of the per-achievement events that
    /// follow.
    /// </summary>
    public static void ShowAchievements()                           { if (ach != null)                          ach(); }
    /// <summary>
    /// Each of the nine achievement wrappers raises only its own event, so showing several
    /// achievements needs several calls.
    /// </summary>
    public static void SendShowSeaWolfAchieve()						{ if (showSeaWolfAchieve != null)			showSeaWolfAchieve(); }
    public static void SendShowFleetAdmiralAchieve()				{ if (showFleetAdmiralAchieve != null)		showFleetAdmiralAchieve(); }
    public static void SendShowGeniusOfStrategyAchieve()            { if (showGeniusOfStrategyAchieve != null)  showGeniusOfStrategyAchieve(); }
    public static void SendShowSniperAchieve()						{ if (showSniperAchieve != null)			showSniperAchieve(); }
    public static void SendShowSurvivalAchieve()					{ if (showSurvivalAchieve != null)			showSurvivalAchieve(); }
    public static void SendShowSharpEyeAchieve()					{ if (showSharpEyeAchieve != null)			showSharpEyeAchieve(); }
    public static void SendShowPetOfFortuneAchieve()				{ if (showPetOfFortuneAchieve != null)		showPetOfFortuneAchieve(); }
    public static void SendShowManOfCourageAchieve()				{ if (showManOfCourageAchieve != null)		showManOfCourageAchieve(); }
    public static void SendShowInvincibleWarriorAchieve()			{ if (showInvincibleWarriorAchieve != null)	showInvincibleWarriorAchieve(); }
    /// <summary>
    /// showFSBanner and forceShowFSBanner are distinct events. Any difference in behaviour between
    /// them comes from their subscribers.
    /// </summary>
    public static void SendShowFSBanner()                           { if (showFSBanner != null)                 showFSBanner(); }
    public static void SendForceShowFSBanner()                      { if (forceShowFSBanner != null)            forceShowFSBanner(); }
    /// <summary>
    /// buyCat, cancelCat and showCat are independent signals with no shared state here.
    /// </summary>
    public static void SendBuyCat()                                 { if (buyCat != null)                       buyCat(); }
    public static void SendCancelCat()                              { if (cancelCat != null)                    cancelCat(); }
    public static void SendShowCat()                                { if (showCat != null)                      showCat(); }
    public static void SendShowNoadsWindow()                        { if (showNoadsWindow != null)              showNoadsWindow(); }
    public static void SendDisableBannerOnStartScene()              { if (disableBannerOnStartScene != null)    disableBannerOnStartScene(); }
    public static void SendCanPause()                               { if (canPause != null)                     canPause(); }
    public static void SendCanNOTPause()                            { if (canNOTPause != null)                  canNOTPause(); }
    /// <summary>
    /// The wrappers only fire events; they do not change Time.timeScale or any other engine state
    /// themselves.
    /// </summary>
    public static void SendPause()                                  { if (pause != null)                        pause(); }
    public static void SendResume()                                 { if (resume != null)                       resume(); }
    public static void SendEnableMusic()                            { if (enableMusic != null)                  enableMusic(); }
    public static void SendDisableMusic()                           { if (disableMusic != null)                 disableMusic(); }
    public static void SendEnableSound()                            { if (enableSound != null)                  enableSound(); }
    public static void SendDisableSound()                           { if (disableSound != null)                 disableSound(); }
    /// <summary>
    /// Raises playOfflineClick, whose name differs from the wrapper's.
    /// </summary>
    public static void SendPlayOffline()                            { if (playOfflineClick != null)             playOfflineClick(); }
    public static void SendBackButClick()                           { if (backButClick != null)                 backButClick(); }
    public static void SendPlayButClick()                           { if (playButClick != null)                 playButClick(); }
    public static void SendRandomButClick()                         { if (randomButClick != null)               randomButClick(); }
    /// <summary>
    /// Forwards the world-space point to showSplash handlers.
    /// </summary>
    public static void SendShowSplash(Vector3 point)                { if (showSplash != null)                   showSplash(point); }
    /// <summary>
    /// The argument order must match the delegate: point, then horizontal, then playSound.
    /// </summary>
    public static void SendShowManySplashes(Vector3 point, bool horizontal, bool playSound) { if (showManySplashes != null) showManySplashes(point, horizontal, playSound); }
    public static void SendShowExplosion(Vector3 point)             { if (showExplosion != null)                showExplosion(point); }
    /// <summary>
    /// This wrapper has the same argument order as the splash variant, but it raises
    /// showManyExplosions instead.
    /// </summary>
    public static void SendShowManyExplosions(Vector3 point, bool horizontal, bool playSound) { if (showManyExplosions != null) showManyExplosions(point, horizontal, playSound); }
    public static void SendSetBulletPos(Vector3 point)              { if (setBulletPos != null)                 setBulletPos(point); }
    /// <summary>
    /// x and y are forwarded without bounds checks, so handlers must reject coordinates outside the
    /// grid.
    /// </summary>
    public static void SendCellClick(int x, int y)                  { if (cellClick != null)                    cellClick(x, y); }
    /// <summary>
    /// The superbomb flag lets player-cell handlers tell a normal shot from a superbomb shot at the
    /// same cell.
    /// </summary>
    public static void SendPlayerCellClick(int x, int y, bool superbomb) { if (playerCellClick != null)         playerCellClick(x, y, superbomb); }
    /// <summary>
    /// This mirrors SendPlayerCellClick but raises enemyCellClick, so the two boards can have
    /// separate listeners.
    /// </summary>
    public static void SendEnemyCellClick(int x, int y, bool superbomb) { if (enemyCellClick != null)           enemyCellClick(x, y, superbomb); }
    public static void SendMusicButClick()                          { if (musicButClick != null)                musicButClick(); }
    public static void SendSoundButClick()                          { if (soundButClick != null)                soundButClick(); }
    public static void SendShowQuarters()                           { if (showQuarters != null)                 showQuarters(); }
    public static void SendHarbourButClick()                        { if (harbourButClick != null)              harbourButClick(); }
    public static void SendCloseHarbourButClick()                   { if (closeHarbourButClick != null)         closeHarbourButClick(); }
    public static void SendShopButClick()                           { if (shopButClick != null)                 shopButClick(); }
    public static void SendCloseShopButClick()                      { if (closeShopButClick != null)            closeShopButClick(); }
    public static void SendPauseMenuButClick()                      { if (pauseMenuButClick != null)            pauseMenuButClick(); }
    /// <summary>
    /// Connecting, success and failure are separate events, and nothing here prevents both success
    /// and failure from being raised.
    /// </summary>
    public static void SendConnecting()                             { if (connecting != null)                   connecting(); }
    public static void SendConnectionSuccess()                      { if (connectionSuccess != null)            connectionSuccess(); }
    public static void SendConnectionFailed()                       { if (connectionFailed != null)             connectionFailed(); }
    public static void SendContinueButClick()                       { if (continueButClick != null)             continueButClick(); }
    /// <summary>
    /// The reward amount is passed unchanged to coinsReward handlers. This is separate from
    /// addGold.
    /// </summary>
    public static void SendCoinsReward(int count)                   { if (coinsReward != null)                  coinsReward(count); }
    public static void SendPlayFinishMusic()                        { if (playFinishMusic != null)              playFinishMusic(); }
    public static void SendLeaderBoardButClick()                    { if (leaderBoardButClick != null)          leaderBoardButClick(); }
    public static void SendCloseLeaderBoardButClick()               { if (closeLeaderBoardButClick != null)     closeLeaderBoardButClick(); }
    public static void SendOptionsButClick()                        { if (optionsButClick != null)              optionsButClick(); }
    public static void SendCloseOptionsButClick()                   { if (closeOptionsButClick != null)         closeOptionsButClick(); }
    public static void SendStartGameMenuButClick()                  { if (startGameMenuButClick != null)        startGameMenuButClick(); }
    public static void SendAgeSelectCloseButClick()                 { if (ageSelectCloseButClick != null)       ageSelectCloseButClick(); }
    /// <summary>
    /// The close wrappers for edit profile and achievements each raise only their own event.
    /// </summary>
    public static void SendEditProfileCloseButClick()            { if (editProfileCloseButClick != null)        editProfileCloseButClick(); }
    public static void SendAchieveMenuCloseButClick()               { if (achieveMenuCloseButClick != null)      achieveMenuCloseButClick(); }
    public static void SendResetCounter()                           { if (resetCounter != null)                 resetCounter(); }
    public static void SendIsPurchasingNow()                        { if (isPurchasingNow != null)              isPurchasingNow(); }
    public static void SendIsNOTPurchasingNow()                     { if (isNOTPurchasingNow != null)           isNOTPurchasingNow(); }
    /// <summary>
    /// The epoch id is forwarded as the event's int argument without a range check.
    /// </summary>
    public static void SendShowAgeSelectPopup(int epochId)          { if (showAgeSelectPopup != null)           showAgeSelectPopup(epochId); }
    public static void SendCloseAgeSelectPopup()                    { if (closeAgeSelectPopup != null)          closeAgeSelectPopup(); }
    /// <summary>
    /// The achievement id is forwarded as given. Mapping it to an achievement is left to
    /// subscribers.
    /// </summary>
    public static void SendShowAchieveById(int achieveId)           { if (showAchieveById != null)           showAchieveById(achieveId); }
    /// <summary>
    /// The texture reference is passed straight through. A null texture reaches handlers unchanged.
    /// </summary>
    public static void SendAchieveImage(Texture2D tex)              { if (achieveImage != null)                 achieveImage(tex); }
    public static void SendShowSharePopup()                         { if (showSharePopup != null)               showSharePopup(); }
    public static void SendSuccessShare()                           { if (successShare != null)                 successShare(); }
    public static void SendCloseSharePopup()                        { if (closeSharePopup != null)              closeSharePopup(); }
    /// <summary>
    /// The share link id is forwarded unchanged to shareLinkId handlers.
    /// </summary>
    public static void SendShareLinkId(int id)                      { if (shareLinkId != null)                  shareLinkId(id); }
    public static void SendChooseBarClick()                         { if (chooseBarClick != null)               chooseBarClick(); }
    public static void SendCreateBarClick()                         { if (createBarClick != null)               createBarClick(); }
    /// <summary>
    /// These show and hide pairs, for the create and leave buttons, are separate events with no
    /// visibility state kept here.
    /// </summary>
    public static void SendShowCreateBut()                          { if (showCreateBut != null)                showCreateBut(); }
    public static void SendHideCreateBut()                          { if (hideCreateBut != null)                hideCreateBut(); }
    public static void SendShowLeaveBut()                           { if (showLeaveBut != null)                 showLeaveBut(); }
    public static void SendHideLeaveBut()                           { if (hideLeaveBut != null)                 hideLeaveBut(); }
    /// <summary>
    /// Each era button raises its own event rather than one event carrying an id.
    /// </summary>
    public static void SendAncientButClick()                        { if (ancientButClick != null)              ancientButClick(); }
    public static void SendMedievalButClick()                       { if (medievalButClick != null)             medievalButClick(); }
    public static void SendModernButClick()                         { if (modernButClick != null)               modernButClick(); }
    /// <summary>
    /// The room name text is forwarded unchanged to roomName handlers.
    /// </summary>
    public static void SendRoomName(string text)                    { if (roomName != null)                     roomName(text); }
    public static void SendEnemyName(string text)                   { if (enemyName != null)                    enemyName(text); }
    /// <summary>
    /// The avatar id and rating are forwarded unchanged. The wrapper names its rating argument cnt.
    /// </summary>
    public static void SendEnemyAvatarId(int id)                    { if (enemyAvatarId != null)                enemyAvatarId(id); }
    public static void SendEnemyRating(int cnt)                     { if (enemyRating != null)                  enemyRating(cnt); }
    public static void SendEnemyConnected()                         { if (enemyConnected != null)               enemyConnected(); }
    public static void SendEnemyDisconnected()                      { if (enemyDisconnected != null)            enemyDisconnected(); }
    public static void SendPlayerReadyToLocateShips()               { if (playerReadyToLocateShips != null)     playerReadyToLocateShips(); }
    public static void SendEnemyReadyToLocateShips()                { if (enemyReadyToLocateShips != null)      enemyReadyToLocateShips(); }
    /// <summary>
    /// Raises connect, which is a separate event from connecting, connectionSuccess and
    /// connectionFailed.
    /// </summary>
    public static void SendConnect()                                { if (connect != null)                      connect(); }
    public static void SendShowConnectingPanel()                    { if (showConnectingPanel != null)          showConnectingPanel(); }
    /// <summary>
    /// Raises connectCloseButClick; the wrapper name omits "Click".
    /// </summary>
    public static void SendConnectCloseBut()                        { if (connectCloseButClick != null)         connectCloseButClick(); }
    public static void SendLeaveRoom()                              { if (leaveRoom != null)                    leaveRoom(); }
    public static void SendConnectionLostConfirmButClick()          { if (connectionLostConfirmButClick != null)connectionLostConfirmButClick(); }
    /// <summary>
    /// Forwards the ConnectionLostReason value so popup handlers can choose what to show.
    /// </summary>
    public static void SendConnectionLostPopupShow(ConnectionLostReason reason) { if (connectionLostPopupShow != null)connectionLostPopupShow(reason); }
    /// <summary>
    /// Passes win into BoolDelegate's positive slot for forcedGameOver subscribers.
    /// </summary>
    public static void SendForcedGameOver(bool win)                 { if (forcedGameOver != null)               forcedGameOver(win); }
    public static void SendShowCreateProfilePanel()                 { if (showCreateProfilePanel != null)       showCreateProfilePanel(); }
    public static void SendShowOnlinePanels()                       { if (showOnlinePanels != null)             showOnlinePanels(); }
    /// <summary>
    /// myMessage and enemyMessage carry an int message id. Chat handlers receive only the id, not
    /// any text.
    /// </summary>
    public static void SendMyMessage(int id)                        { if (myMessage != null)                    myMessage(id); }
    public static void SendEnemyMessage(int id)                     { if (enemyMessage != null)                 enemyMessage(id); }
    public static void SendChatButtonClick()                        { if (chatButtonClick != null)              chatButtonClick(); }
    public static void SendChatBackButtonClick()                    { if (chatBackButtonClick != null)          chatBackButtonClick(); }
    public static void SendCloseEditProfile()                       { if (closeEditProfile != null)             closeEditProfile(); }
    /// <summary>
    /// Raises ipv6Event; the matching IPv4 wrapper follows it directly.
    /// </summary>
    public static void SendEipv6Event()                             { if (ipv6Event != null)                    ipv6Event(); }
    public static void SendEipv4Event()                             { if (ipv4Event != null)                    ipv4Event(); }
    /// <summary>
    /// The player and enemy move events carry no data about the move itself.
    /// </summary>
    public static void SendPlayerMoveEvent()                        { if (playerMoveEvent != null)              playerMoveEvent(); }
    public static void SendEnemyMoveEvent()                         { if (enemyMoveEvent != null)               enemyMoveEvent(); }
    /// <summary>
    /// Raises the event named sendCloseCreateBut.
    /// </summary>
    public static void SendCloseCreateBut()                         { if (sendCloseCreateBut != null)           sendCloseCreateBut(); }

    /// <summary>
    /// disableAds is raised only through this wrapper, and no ads-disabled flag is stored here.
    /// </summary>
    public static void SendDisableAds()                             { if (disableAds != null)                   disableAds(); }
    public static void SendShowCatChristmas()                       { if (showCatChristmas != null)             showCatChristmas(); }
}
