/*
 * These tests check the timed UI and animation effects: DamageSplash and Image_Fader fading, the
 * menu animals' clip and sound schedule, and the navmesh walker. Hidden builds an inactive object
 * with an Image, so a component's fields are set before the object becomes active. At waits for
 * absolute times since the level loaded rather than relative intervals.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : SceneTest
{
	static (GameObject, Image) Hidden (string name)
	{
		var go = new GameObject (name);
		go.SetActive (false);
		return (go, go.AddComponent<Image> ());
	}

	[Fact]
	public void DamageSplashFadesItsImagesAndHidesAfterTwoSeconds ()
	{
		var (go, image) = Hidden ("Splash");
		go.AddComponent<DamageSplash> ().rf_imgs = new [] { image };
		go.SetActive (true);
		Do ("wait 1");
		// The object is still active at 1.9 s and hidden by 2.02 s. Reactivating it restarts the
		// fade, reaching the same 0.7 alpha after 1 second.
		Assert.Equal (0.7f, image.alpha, 2);
		Do ("wait 0.9");
		Assert.True (go.activeSelf);
		Do ("wait 0.12");
		Assert.False (go.activeSelf);
		go.SetActive (true);
		Do ("wait 1");
		Assert.Equal (0.7f, image.alpha, 2);
	}

	[Fact]
	public void ImageFaderShowsTheNextSpriteFadesAndHides ()
	{
		var (go, image) = Hidden ("Fader");
		var fader = go.AddComponent<Image_Fader> ();
		fader.fade_duration = 1;
		fader.ref_imgs = new [] { new Sprite ("a"), new Sprite ("b") };
		// Each activation shows the next sprite and wraps back to "a" after the last one. Halfway
		// through a 1-second fade the alpha is about 0.5, and the object is hidden by 1.02 s.
		foreach (var sprite in new [] { "a", "b", "a" }) {
			go.SetActive (true);
			Assert.Equal (sprite, image.sprite.name);
			Do ("wait 0.5");
			Assert.True (go.activeSelf);
			Assert.Equal (0.5f, image.alpha, 1);
			Do ("wait 0.52");
			Assert.False (go.activeSelf);
		}
	}

	[Fact]
	public void MenuAnimalsFlyRoarAndCycleTheirClips ()
	{
		At (1.6);
		// Before 1.6 s the Owl and Bear play no clip, while the Fox is already idle.
		Assert.Equal ((null, null, "idle"), (Clip ("Owl"), Clip ("Bear"), Clip ("Fox")));
		At (2.1);
		Assert.Equal ("2LegsRoar", Clip ("Bear"));
		Assert.True (Get<AudioSource> ("Bear").isPlaying);
		Assert.Equal ("roar", Get<AudioSource> ("Bear").played.name);
		At (3.1);
		Assert.Equal ("fly", Clip ("Owl"));
		At (4.6);
		Assert.Equal ("walk", Clip ("Fox"));
		At (5.4);
		Assert.Equal ("idle", Clip ("Bear"));
		// When the Bear returns to idle its roar audio also stops. The Owl, Bear and Fox then
		// repeat their clips, roaring again at 10.1 s.
		Assert.False (Get<AudioSource> ("Bear").isPlaying);
		At (5.6);
		Assert.Equal ("idleBranch1", Clip ("Owl"));
		At (7.6);
		Assert.Equal ("run", Clip ("Fox"));
		At (9.1);
		Assert.Equal ("fly", Clip ("Owl"));
		At (10.1);
		Assert.Equal ("2LegsRoar", Clip ("Bear"));
		At (10.6);
		Assert.Equal ("attack", Clip ("Fox"));
		// Play_Sound is called directly, so it is checked apart from the Fox's attack timing.
		Do ("call Fox Play_Sound");
		Assert.Equal ("howl", Get<AudioSource> ("Fox").played.name);
	}

	[Fact]
	public void NavmeshTestWalksItsAgentToRandomPoints ()
	{
		var walker = Program.Find ("Walker");
		var start = walker.transform.position;
		At (2.9);
		Assert.Equal ("idle", Clip ("Walker"));
		At (3.1);
		Assert.Equal ("walk", Clip ("Walker"));
		// The walker stays idle until between 2.9 and 3.1 seconds. It then gets up to 15 seconds
		// to arrive and go idle again, away from its start.
		Assert.True (Until (() => Clip ("Walker") == "idle", 15));
		Assert.NotEqual (start, walker.transform.position);
	}
}
