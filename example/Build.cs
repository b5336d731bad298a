using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Helpers for the scene builders: what the Unity editor's hierarchy and Inspector would hold.
/// Objects are placed under their parent keeping local values (position 0,0 relative to the parent).
/// </summary>
public static class Build
{
	public static Sprite Spr(string name) => new Sprite(name);
	public static AudioClip Sound(string name) => Resources.Load<AudioClip>(name);
	public static void At(GameObject go, float x, float y) => go.transform.position = new Vector3(x, y, 0f);

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	public static Text Txt(string name, GameObject parent, string text = "")
	{
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>GameObject with an Image; the sprite is a blank placeholder of that name (none if null).</summary>
	public static Image Img(string name, GameObject parent, string sprite = null)
	{
		var i = Obj(name, parent).AddComponent<Image>();
		if (sprite != null) i.sprite = new Sprite(sprite);
		return i;
	}

	/// <summary>GameObject with an Image and a Button whose onClick calls onClick.</summary>
	public static Button Btn(string name, GameObject parent, UnityAction onClick)
	{
		var go = Obj(name, parent);
		go.AddComponent<Image>();
		var b = go.AddComponent<Button>();
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>Animation with those clips (1 s each, no events); the first is the default clip.</summary>
	public static Animation Anim(GameObject go, params string[] clips)
	{
		var anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (var c in clips) Clip(anim, c, 1f);
		return anim;
	}

	/// <summary>Adds (or replaces) a clip of that name and length with events (method name, time in s).</summary>
	public static AnimationClip Clip(Animation anim, string name, float length, params (string fn, float time)[] events)
	{
		var clip = NewClip(name, length, events);
		anim.AddClip(clip, name);
		if (anim.clip == null || anim.clip.name == name) anim.clip = clip;
		return clip;
	}

	/// <summary>A clip not yet on any component, e.g. for Animator.AddBoolClip.</summary>
	public static AnimationClip NewClip(string name, float length, params (string fn, float time)[] events)
	{
		var clip = new AnimationClip { name = name, length = length };
		foreach (var (fn, time) in events) clip.AddEvent(new AnimationEvent { functionName = fn, time = time });
		return clip;
	}

	public static AudioSource Audio(string name, GameObject parent, string clip = null)
	{
		var a = Obj(name, parent).AddComponent<AudioSource>();
		if (clip != null) a.clip = new AudioClip(clip);
		return a;
	}

	/// <summary>BoxCollider2D of that size (trigger by default). Triggers need no Rigidbody2D here.</summary>
	public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = true)
	{
		var b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
		return b;
	}
}
