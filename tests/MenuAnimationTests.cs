/*
 * Checks the main menu's entrance animation and a set of smaller animation components. Each test
 * builds their objects in code, steps the engine, and reads back transforms, fills, colours and
 * alphas. Menu resets the static end flag and assigns every target of MenuAnimationStart while it
 * is inactive, activating it only afterwards. This way each entrance starts from scratch, and the
 * second half of the entrance test can rebuild it after an engine reset with no-ads set.
 */
using UnityEngine;
using Xunit;

public class MenuAnimationTests : EngineTest {
	static MenuAnimationStart Menu() {
		// endAnimation is static, so it would carry over from an earlier menu if not cleared here.
		MenuAnimationStart.endAnimation = false;
		GameObject go = Inactive("Menu animation");
		MenuAnimationStart m = go.AddComponent<MenuAnimationStart>();
		m.loadingTop = new GameObject("Loading").AddComponent<UISprite>();
		m.bgNoise = new GameObject("Noise").AddComponent<UITexture>();
		m.topPanelBig = new GameObject("Top big").transform;
		m.topPanelTop = new GameObject("Top top").transform;
		m.butPlay = new GameObject("Play").transform;
		m.butOptions = new GameObject("Options").transform;
		m.butShop = new GameObject("Shop").transform;
		m.butHarbour = new GameObject("Harbour").transform;
		m.butAchieve = new GameObject("Achieve").transform;
		m.butLeaderboard = new GameObject("Leaderboard").transform;
		m.butRemoveAds = new GameObject("Remove ads", typeof(Animator)).transform;
		// The remove-ads animator starts disabled; with ads on, the entrance is expected to enable
		// it and scale the button to one.
		m.butRemoveAds.GetComponent<Animator>().enabled = false;
		go.SetActive(true);
		return m;
	}

	[Fact]
	public void TheEntranceRunsItsTweensToTheEndAndShowsNoAdsOnlyWithAds() {
		MenuAnimationStart m = Menu();
		// After one frame the options button is still at zero scale; six seconds is long enough
		// for every tween to reach its end value.
		EngineHost.Frame();
		Assert.Equal(Vector3.zero, m.butOptions.localScale);
		EngineHost.Run(6f);
		Assert.Equal(1f, m.loadingTop.fillAmount, 2);
		Assert.Equal(80f, m.topPanelTop.localPosition.y, 2);
		Assert.Equal(-25f, m.topPanelBig.localPosition.y, 2);
		Assert.Equal(-300f, m.butPlay.localPosition.y, 2);
		Assert.Equal(Vector3.one, m.butOptions.localScale);
		Assert.Equal(Vector3.one, m.butRemoveAds.localScale);
		Assert.True(m.butRemoveAds.GetComponent<Animator>().enabled);

		// Reset clears the engine state before the no-ads run, in which the leaderboard button
		// still grows but the remove-ads button stays at zero scale.
		EngineHost.Reset();
		AppInfo.SetNoAds();
		m = Menu();
		EngineHost.Run(6f);
		Assert.Equal(Vector3.one, m.butLeaderboard.localScale);
		Assert.Equal(Vector3.zero, m.butRemoveAds.localScale);
	}

	[Fact]
	public void TheOtherAnimationsRun() {
		GameObject start = Inactive("Start anim");
		StartAnim startAnim = start.AddComponent<StartAnim>();
		startAnim.animate = true;
		// With a half-second delay, the start object is at zero scale after the first frame and at
		// full scale once 1.3 seconds have passed.
		startAnim.delay = 0.5f;
		start.SetActive(true);

		UITexture black = new GameObject("Black", typeof(UITexture), typeof(StartBlackBack)).GetComponent<UITexture>();

		GameObject art = Inactive("Camera");
		Camera camera = art.AddComponent<Camera>();
		StartSceneArt sceneArt = art.AddComponent<StartSceneArt>();
		sceneArt.background = new GameObject("Background").AddComponent<SpriteRenderer>();
		// The background is 10 units tall; the camera is expected to end with an orthographic size
		// of 5, half that height.
		sceneArt.background.sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(4f, 10f, 0f)) };
		art.SetActive(true);

		GameObject arrow = Inactive("Arrow");
		ArrowAnimator arrowAnimator = arrow.AddComponent<ArrowAnimator>();
		UIWidget part = new GameObject("Part").AddComponent<UISprite>();
		arrowAnimator.arrowParts = new[] { part };
		arrow.SetActive(true);

		GameObject pulse = Inactive("Pulse");
		PulseAnimation pulseAnimation = pulse.AddComponent<PulseAnimation>();
		pulseAnimation.scalingObject = new GameObject("Scaling");
		pulseAnimation.fadingObject = new GameObject("Fading").AddComponent<UISprite>();
		pulse.SetActive(true);

		UITexture noise = new GameObject("Noise", typeof(UITexture), typeof(NoiseAnimator)).GetComponent<UITexture>();
		Transform dots = new GameObject("Dots", typeof(LoadingDotsRotate)).transform;

		GameObject card = Inactive("Card");
		// The card sits two units right of the camera's centre, and its scale factor aCom is
		// expected below 1 after the first frame.
		card.transform.position = new Vector3(2f, 0f, 0f);
		ChangeScaleFromCentr scale = card.AddComponent<ChangeScaleFromCentr>();
		scale.camera = camera;
		card.SetActive(true);

		GameObject parent = new GameObject("Parent");
		GameObject button = new GameObject("Button", typeof(ButtonPress));
		button.transform.SetParent(parent.transform);
		// PlayAnim is expected to insert a PlayRoot object between itself and the shared parent,
		// and that root is what grows.
		GameObject play = new GameObject("Play", typeof(PlayAnim));
		play.transform.SetParent(parent.transform);

		EngineHost.Frame();
		Assert.Equal(Vector3.zero, start.transform.localScale);
		Assert.Equal(5f, camera.orthographicSize);
		Assert.Equal("PlayRoot", play.transform.parent.name);
		Assert.Same(parent.transform, play.transform.parent.parent);
		// Pressing scales the button to 0.95 and releasing restores 1.
		EngineHost.Press(button, true);
		Assert.Equal(0.95f * Vector3.one, button.transform.localScale);
		EngineHost.Press(button, false);
		Assert.Equal(Vector3.one, button.transform.localScale);
		Assert.True(scale.aCom < 1f);

		// The first uv rect is kept so the test can see that the noise texture has scrolled after
		// 0.3 seconds.
		Rect firstUv = noise.uvRect;
		EngineHost.Run(0.3f);
		Assert.NotEqual(firstUv, noise.uvRect);
		Assert.NotEqual(Quaternion.identity, dots.localRotation);
		Assert.NotEqual(1f, part.transform.localScale.x);
		Assert.True(pulseAnimation.fadingObject.alpha < 1f);
		Assert.True(play.transform.parent.localScale.x > 1f);
		EngineHost.Run(1f);
		Assert.Equal(Vector3.one, start.transform.localScale);
		// By the end the black cover has faded to alpha 0.
		Assert.Equal(0f, black.color.a, 3);
	}
}
