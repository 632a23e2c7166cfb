/*
 * Builds a language component and a label in a fresh scene, then checks that the label's text
 * follows the chosen language, with MULTI resolving to the engine's system language.
 */
using UnityEngine;
using Xunit;

public class TextTests : EngineTest {
	static string LabelIn<TWords, TText>(Language language) where TWords : MonoBehaviour where TText : MonoBehaviour {
		GameObject words = new GameObject("Words");
		// The object stays inactive so the component does not wake until appLanguage has been set
		// by reflection.
		words.SetActive(false);
		words.AddComponent<TWords>();
		typeof(TWords).GetField("appLanguage").SetValue(words.GetComponent<TWords>(), language);
		words.SetActive(true);
		GameObject label = new GameObject("Label", typeof(UILabel), typeof(TText));
		// One frame is advanced before the label text is read.
		EngineHost.Frame();
		return label.GetComponent<UILabel>().text;
	}

	[Fact]
	public void MultiFollowsTheSystemLanguageAndALabelShowsThatText() {
		EngineHost.systemLanguage = SystemLanguage.Russian;
		string russian = LabelIn<Words, GameText>(Language.MULTI);
		Assert.Equal(Language.RUSSIAN, Words.currentLanguage);
		Assert.Equal(Words.game, russian);

		string german = LabelIn<Words, GameText>(Language.GERMAN);
		Assert.Equal(Language.GERMAN, Words.currentLanguage);
		Assert.NotEqual(russian, german);
	}

	[Fact]
	public void TemplateWordsPickTheLanguageToo() {
		EngineHost.systemLanguage = SystemLanguage.French;
		string french = LabelIn<Words_Template, PleaseWaitText>(Language.MULTI);
		Assert.Equal(Words_Template.please_wait, french);
		string japanese = LabelIn<Words_Template, PleaseWaitText>(Language.JAPAN);
		Assert.NotEqual(french, japanese);
	}
}
