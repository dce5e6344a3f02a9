/*
 * These xUnit tests build UI effects with PlayerLoop.Load, advance time with PlayerLoop.Frame by
 * fixed seconds, and check fill amounts, typed text, sprites, layers, parents, the input lock and
 * the gallery. xUnit makes a new instance for each test, so each one gets its own output writer
 * and completion count. The constructor sends Console output to that writer, so lines from
 * Debug.Log can be asserted afterwards. PlayerLoop's lists, Time.timeScale, the gallery and the
 * locker's static lock outlive a test, so the test that pauses time puts timeScale back.
 */
using System;
using ObreDor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

// One class, so the tests take the static player loop one at a time.
public class UIScriptsTests
{
	readonly System.IO.StringWriter output = new();
	int completed;

	public UIScriptsTests() => Console.SetOut(output);

	/// <summary>
	/// Defaults go in before setFields so a test can override them, and all of this runs while the
	/// object is still inactive, before OnEnable.
	/// </summary>
	T Load<T>(Action<T> setFields) where T : BaseUIEffect => PlayerLoop.Load<T>(e =>
	{
		e.duration = 1;
		e.onEffectComplete = new UnityEngine.Events.UnityEvent();
		e.onEffectComplete.AddListener(() => completed++);
		setFields(e);
	});

	static GameObject Child(GameObject parent)
	{
		var child = new GameObject();
		child.SetParent(parent);
		return child;
	}

	[Fact]
	public void Layers_reach_inactive_descendants_and_come_by_name()
	{
		var root = new GameObject();
		var grandchild = Child(Child(root));
		grandchild.SetActive(false);
		// SetLayers(5) reaches the inactive grandchild. SetLayer("Water") then changes only the
		// root, to 4, and leaves the grandchild at 5. An unknown name stores -1 as the layer.
		root.SetLayers(5);
		root.SetLayer("Water");
		Assert.Equal((4, 5), (root.layer, grandchild.layer));
		root.SetLayer("Unknown");
		Assert.Equal(-1, root.layer);
	}

	[Fact]
	public void RemoveChildren_takes_effect_at_frame_end()
	{
		var root = new GameObject();
		Child(root);
		// Removal is queued through Destroy, so the child is still counted until the next Frame
		// detaches it.
		root.transform.RemoveChildren();
		Assert.Equal(1, root.transform.childCount);
		PlayerLoop.Frame(0);
		Assert.Equal(0, root.transform.childCount);
	}

	[Fact]
	public void SetParent_resets_the_local_transform_and_takes_the_layer()
	{
		var go = new GameObject();
		go.transform.localScale = Vector3.zero;
		// Parenting to null leaves the zero scale as it is, while parenting to an object resets
		// the scale to one and copies that object's layer, 5.
		go.SetParent(null);
		Assert.Equal(Vector3.zero, go.transform.localScale);
		var parent = new GameObject { layer = 5 };
		go.SetParent(parent);
		Assert.Equal((parent.transform, Vector3.one, 5), (go.transform.parent, go.transform.localScale, go.layer));
	}

	[Fact]
	public void Behaviour_SetParent_keeps_what_its_flags_name()
	{
		var parent = new GameObject().transform;
		var locker = PlayerLoop.Load<UIInputLocker>(e => { });
		var t = locker.transform;
		// The chained assignment puts (1, 2, 3) in both position and scale; with NoScale the scale
		// survives and the position goes back to zero.
		var moved = t.localPosition = t.localScale = new Vector3(1, 2, 3);
		locker.SetParent(parent, MonoBehaviourExt.ParentType.NoScale);
		Assert.Equal((parent, Vector3.zero, moved), (t.parent, t.localPosition, t.localScale));
	}

	[Fact]
	public void RadialMaskAppear_fills_after_its_delay_even_while_paused()
	{
		// The fill still advances with timeScale at 0, so the effect's tween runs on unscaled
		// time. Over three half-second frames, the first uses up the 0.5 delay and starts at fill
		// 0. The second reaches halfway, 0.5 × (2 − 0.5) = 0.75. The third reaches 1 and fires one
		// completion.
		Time.timeScale = 0;
		var image = Load<RadialMaskAppear>(e => e.delay = 0.5f).GetComponent<Image>();
		PlayerLoop.Frame(0.5f);
		PlayerLoop.Frame(0.5f);
		var half = (image.fillAmount, completed);
		PlayerLoop.Frame(0.5f);
		// Restored before the asserts, so a failing assert does not leave later tests paused.
		Time.timeScale = 1;
		Assert.Equal((0.75f, 0), half);
		Assert.Equal((1f, 1), (image.fillAmount, completed));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SpriteAnimationAppear_ends_on_its_last_frame(bool disappear)
	{
		Sprite[] sprites = [new(), new(), new()];
		var parent = new GameObject();
		var effect = Load<SpriteAnimationAppear>(e =>
		{
			e.animationSprites = sprites;
			e.children = [Child(e.gameObject).transform];
			e.disappear = disappear;
			e.gameObject.SetParent(parent);
		});
		// The sprite shown a quarter second in is read after an extra zero-length frame; one more
		// full second must end on the last of the three.
		PlayerLoop.Frame(0.25f);
		PlayerLoop.Frame(0);
		var shown = effect.GetComponent<Image>().sprite;
		PlayerLoop.Frame(1);
		// With disappear, the object ends inactive and its child has moved up to the effect's
		// parent; without it, the object stays active and keeps its child.
		Assert.Equal((sprites[1], sprites[2], !disappear, 1), (shown, effect.GetComponent<Image>().sprite, effect.gameObject.activeSelf, completed));
		Assert.Equal(disappear ? parent.transform : effect.transform, effect.children[0].parent);
	}

	[Fact]
	public void SpriteSheetMaskFX_sets_StartFX()
	{
		var fx = PlayerLoop.Load<SpriteSheetMaskFX>(e => { });
		Assert.Contains(Animator.StringToHash("StartFX"), fx.GetComponent<Animator>().triggers);
	}

	[Theory]
	[InlineData(false, 1f)]
	[InlineData(true, 0.25f)]
	public void TypewriterAppear_types_its_text(bool charRelativeSpeed, float duration)
	{
		var text = Load<TypewriterAppear>(e =>
		{
			e.gameObject.AddComponent<TextMeshProUGUI>().text = "Type";
			e.duration = duration;
			e.charRelativeSpeed = charRelativeSpeed;
		}).GetComponent<TextMeshProUGUI>();
		PlayerLoop.Frame(0.5f);
		Assert.Equal("Typ", text.text);
		PlayerLoop.Frame(0.5f);
		Assert.Equal(("Type", 1), (text.text, completed));
	}

	[Fact]
	public void Effects_play_on_each_enable_only_with_playOnStart()
	{
		// With playOnStart false nothing plays, so the fill keeps its default of 1.
		Assert.Equal(1f, Load<RadialMaskAppear>(e => e.playOnStart = false).GetComponent<Image>().fillAmount);
		var effect = Load<RadialMaskAppear>(e => { });
		PlayerLoop.Frame(1);
		// Disabling and re-enabling restarts the effect, so a finished fill drops back to 0.
		effect.gameObject.SetActive(false);
		effect.gameObject.SetActive(true);
		Assert.Equal(0f, effect.GetComponent<Image>().fillAmount);
		// The base class is loaded with no event set: OnComplete must not throw, and its
		// unimplemented play shows only as a log line.
		Load<BaseUIEffect>(e => e.onEffectComplete = null).OnComplete();
		Assert.Contains("PlayBase not implemented", output.ToString());
	}

	[Fact]
	public void UIInputLocker_locks_only_for_presses_that_began_on_a_panel()
	{
		// A press that starts while the pointer is over the locker keeps the lock even after the
		// pointer leaves. After release, a press made outside does not lock when the pointer then
		// enters.
		var locker = PlayerLoop.Load<UIInputLocker>(e => { });
		locker.OnPointerEnter(null);
		locker.OnPointerDown(null);
		locker.OnPointerExit(null);
		bool held = UIInputLocker.isLocked();
		locker.OnPointerUp(null);
		locker.OnPointerDown(null);
		locker.OnPointerEnter(null);
		Assert.Equal((true, false), (held, UIInputLocker.isLocked()));
	}

	[Fact]
	public void TakeScreenshot_saves_to_the_gallery_and_reports_it()
	{
		Texture handed = null;
		// The callback only comes during the following Frame, and the texture it hands over must
		// be the one saved to the gallery.
		PlayerLoop.Load<SaveScreenshot>(e => { }).TakeScreenshot(texture => handed = texture);
		PlayerLoop.Frame(0);
		Assert.Contains(handed, NPBinding.MediaLibrary.images);
		Assert.Contains("Socialization Screenshot=success: save screenshot", output.ToString());
	}
}
