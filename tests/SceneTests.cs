/*
 * Tests the scene fade and the return to the menu. Back builds a scene's fading sprite with the
 * colour setter for an era mode, and the facts register scenes with the engine host, load them and
 * check the sprite's alpha, colour and the active scene name.
 */
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest {
	// The fading back of a scene, with the era's colour setter, as each scene has it.
	static backStartExit Back(ColorMode intro) {
		GameObject back = Inactive("Back");
		back.AddComponent<UISprite>();
		backStartExit bse = back.AddComponent<backStartExit>();
		bse.colorModeIntro = intro;
		GameObject setter = Inactive("ColorModeSetter");
		setter.AddComponent<ColorModeSetter>().bse = bse;
		setter.SetActive(true);
		back.SetActive(true);
		return bse;
	}

	[Fact]
	public void LoadSceneFadesOutInTheErasColourLoadsTheSceneAndTheNextFadesIn() {
		// Level 2 sets the era, and the colour channels checked below are the ones expected for
		// it.
		AppInfo.SetLevel(2);
		backStartExit menuBack = null;
		EngineHost.RegisterScene("02_Menu", () => menuBack = Back(ColorMode.Menu));
		UISprite first = Back(ColorMode.Ancient).GetComponent<UISprite>();
		// Each scene starts by fading in: after 0.3 seconds its back is fully transparent.
		EngineHost.Run(0.3f);
		Assert.Equal(0f, first.color.a, 3);

		AppInfo.LoadScene(Scenes.Menu);
		// Five frames into the fade-out the alpha is expected partway, between 0.3 and 0.8.
		EngineHost.Frame(5);
		Assert.InRange(first.color.a, 0.3f, 0.8f);
		Assert.Equal(74f / 255f, first.color.r, 3);
		EngineHost.RunUntil(() => EngineHost.ActiveScene == "02_Menu");
		// Loading destroys the old scene's objects, which Unity's overloaded == null reports.
		Assert.True(first == null);

		UISprite next = menuBack.GetComponent<UISprite>();
		Assert.Equal(1f, next.color.a, 3);
		EngineHost.Run(0.3f);
		Assert.Equal(0f, next.color.a, 3);
		Assert.Equal(54f / 255f, next.color.g, 3);
	}

	[Fact]
	public void InfoManagerGoesBackToTheMenuOnEscapeAndOnButtonZero() {
		EngineHost.RegisterScene("02_Menu", () => new GameObject("Menu"));
		EngineHost.RegisterScene("Info", () => {
			Back(ColorMode.Menu);
			new GameObject("TopInfoLabel", typeof(UILabel));
			new GameObject("InfoManager", typeof(InfoManager));
			new GameObject("Back button", typeof(ButtonClick));
		});
		EngineHost.LoadScene("Info");
		EngineHost.Frame();
		Assert.Equal(Words.about, GameObject.Find("TopInfoLabel").GetComponent<UILabel>().text);
		// Escape returns to the menu; after reloading, the back button is checked for the same
		// result.
		EngineHost.Key(KeyCode.Escape);
		Assert.True(EngineHost.RunUntil(() => EngineHost.ActiveScene == "02_Menu"));

		EngineHost.LoadScene("Info");
		EngineHost.Frame();
		EngineHost.Tap(GameObject.Find("Back button"));
		Assert.True(EngineHost.RunUntil(() => EngineHost.ActiveScene == "02_Menu"));
	}
}
