// The start: a small scene, with Unity's part played here.
using System;
using ObreDor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

// Three distinct sprites, so the frame index printed in the loop below shows which one the
// animation is on.
Sprite[] frames = [new(), new(), new()];
var radial = PlayerLoop.Load<RadialMaskAppear>(e => e.duration = 1);
var typewriter = PlayerLoop.Load<TypewriterAppear>(e => { e.duration = 1; e.gameObject.AddComponent<TextMeshProUGUI>().text = "Hello!"; });
var animation = PlayerLoop.Load<SpriteAnimationAppear>(e => { e.duration = 1; e.animationSprites = frames; e.children = []; });
// Prints True when loading the effect has set the StartFX trigger on its Animator.
Console.WriteLine($"StartFX: {PlayerLoop.Load<SpriteSheetMaskFX>(e => { }).GetComponent<Animator>().triggers.Contains(Animator.StringToHash("StartFX"))}");
foreach (var effect in new BaseUIEffect[] { radial, typewriter, animation })
{
	// The events are attached after Load has already enabled the effects, yet they still report,
	// because completion only comes during the frames below.
	effect.onEffectComplete = new UnityEngine.Events.UnityEvent();
	effect.onEffectComplete.AddListener(() => Console.WriteLine($"{effect.GetType().Name}: onEffectComplete"));
}
var panel = new GameObject();
var button = new GameObject();
button.SetParent(panel);
button.SetActive(false);
// Only NoScale is set, so the radial keeps its scale as it moves under the inactive button.
radial.SetParent(button.transform, MonoBehaviourExt.ParentType.NoScale);
panel.SetLayer("UI");
// SetLayer looks up the panel's layer by name, and SetLayers then pushes that number to every
// descendant, including the inactive button and the radial.
panel.SetLayers(panel.layer);
Console.WriteLine($"layers: panel {panel.layer}, inactive button {button.layer}, its child {radial.gameObject.layer}");
// Four quarter-second frames cover the one-second durations, so the last printed line shows each
// effect finished.
for (int frame = 1; frame <= 4; frame++)
{
	PlayerLoop.Frame(0.25f);
	Console.WriteLine($"t={frame * 0.25f}: fill {radial.GetComponent<Image>().fillAmount:0.00}, text \"{typewriter.GetComponent<TextMeshProUGUI>().text}\", frame {Array.IndexOf(frames, animation.GetComponent<Image>().sprite)}");
}

// Removal waits for the end of a frame, so the count prints 1 before the zero-length frame and 0
// after it.
panel.transform.RemoveChildren();
Console.Write($"panel children: {panel.transform.childCount}");
PlayerLoop.Frame(0);
Console.WriteLine($", after the frame: {panel.transform.childCount}");

var locker = PlayerLoop.Load<UIInputLocker>(e => { });
// The handlers run in the order enter, press, exit, release, each with null event data, and the
// lock holds from the press until the release.
foreach (var (step, send) in new (string, Action<UnityEngine.EventSystems.PointerEventData>)[] { ("enter", locker.OnPointerEnter), ("press", locker.OnPointerDown), ("exit", locker.OnPointerExit), ("release", locker.OnPointerUp) })
{
	send(null);
	Console.WriteLine($"{step}: locked {UIInputLocker.isLocked()}");
}

// The screenshot callback and the save to the gallery only happen inside the next Frame.
PlayerLoop.Load<SaveScreenshot>(e => { }).TakeScreenshot(texture => Console.WriteLine($"screenshot: a {texture.GetType().Name}"));
PlayerLoop.Frame(0);
Console.WriteLine($"gallery: {NPBinding.MediaLibrary.images.Count} image");
