/*
 * Checks that each era-dependent setter picks its medieval variant when the stored level is 2: a
 * sprite colour, a grid texture, a sea material texture, a UI atlas and an instantiated prefab.
 * All setters sit under one inactive root and start when it is activated, reading the level from
 * AppInfo. The instantiator also places its clone under the given parent at the entry's local
 * position and hands the clone's audio source to the music controller.
 */
using UnityEngine;
using Xunit;

public class EraLookTests : EngineTest {
	[Fact]
	public void TheStoredLevelPicksColourTextureAtlasAndObject() {
		AppInfo.SetLevel(2);
		Texture ancient = new Texture2D(1, 1), medieval = new Texture2D(1, 1), modern = new Texture2D(1, 1);
		GameObject root = Inactive("Root");

		EpochColorSetter color = Inactive("Color", root.transform).AddComponent<EpochColorSetter>();
		color.gameObject.AddComponent<UISprite>();
		color.medievalColor = Color.red;
		color.gameObject.SetActive(true);

		GameObject grid = Inactive("Grid", root.transform);
		grid.AddComponent<UITexture>();
		EpochTextureSetter texture = grid.AddComponent<EpochTextureSetter>();
		texture.tex_9x6 = ancient;
		texture.tex_10x7 = medieval;
		texture.tex_12x8 = modern;
		grid.SetActive(true);

		GameObject sea = Inactive("Sea", root.transform);
		sea.AddComponent<MeshRenderer>();
		EpochTextureMaterialSetter material = sea.AddComponent<EpochTextureMaterialSetter>();
		material.ancientTexture = ancient;
		material.medievalTexture = medieval;
		material.modernTexture = modern;
		sea.SetActive(true);

		UIAtlas medievalAtlas = new GameObject("Medieval atlas").AddComponent<UIAtlas>();
		UISprite sprite = new GameObject("Sprite").AddComponent<UISprite>();
		NGUIAtlasController atlas = Inactive("Atlas", root.transform).AddComponent<NGUIAtlasController>();
		atlas.medievalAtlas = medievalAtlas;
		atlas.sprites = new[] { sprite };
		atlas.gameObject.SetActive(true);

		GameObject music = new GameObject("Music prefab", typeof(AudioSource));
		GameObject parent = new GameObject("Music parent");
		MediaInstantiator instantiator = Inactive("Instantiator", root.transform).AddComponent<MediaInstantiator>();
		instantiator.ancientPrefab = new InstantiationProperties { prefab = new GameObject("Ancient prefab") };
		instantiator.medievalPrefab = new InstantiationProperties { prefab = music, localPos = new Vector3(1, 2, 0), localAngles = new Vector3(0, 0, 90) };
		instantiator.parent = parent.transform;
		// The controller is never activated; only its audioSource field is expected to receive the
		// clone's source.
		instantiator.controller = Inactive("Controller").AddComponent<MusicController>();
		instantiator.gameObject.SetActive(true);

		// Each child was activated under an inactive root, so none of them starts until this call.
		root.SetActive(true);
		EngineHost.Frame();
		Assert.Equal(Color.red, color.GetComponent<UISprite>().color);
		Assert.Same(medieval, grid.GetComponent<UITexture>().mainTexture);
		Assert.Same(medieval, sea.GetComponent<MeshRenderer>().material.mainTexture);
		Assert.Same(medievalAtlas, sprite.atlas);
		// Only the medieval entry's position is checked; its local angles are set but not
		// asserted.
		Transform made = parent.transform.GetChild(0);
		Assert.Equal("Music prefab(Clone)", made.name);
		Assert.Equal(new Vector3(1, 2, 0), made.localPosition);
		Assert.Same(made.GetComponent<AudioSource>(), instantiator.controller.audioSource);
	}
}
