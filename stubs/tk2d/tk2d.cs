// Stand-in for 2D Toolkit (tk2d): sprites, clipped sprites, sprite collections, the sprite animator, text meshes,
// the camera and the tappable UI button. The art is blank: any sprite name exists, and a clip the host did not
// define plays the frames "<clip>1" and "<clip>2" in a loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();
    internal static readonly tk2dSpriteCollectionData Shared = new tk2dSpriteCollectionData();

    public int GetSpriteIdByName(string name)
    {
        int id = spriteNames.IndexOf(name);
        // A name not yet in the collection is appended here and gets a new id, so every name
        // resolves; a real tk2d collection does not grow when asked for an unknown name.
        if (id < 0) { spriteNames.Add(name); id = spriteNames.Count - 1; }
        return id;
    }
    internal string NameOf(int id) { return id >= 0 && id < spriteNames.Count ? spriteNames[id] : ""; }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public tk2dSpriteCollectionData collection;
    public int spriteId;

    public tk2dSpriteCollectionData Collection { get { return collection ?? tk2dSpriteCollectionData.Shared; } }
    public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = Collection.NameOf(spriteId) }; } }

    public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }
    public void SetSprite(string spriteName) { spriteId = GetSpriteIdByName(spriteName); }
    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
    public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId) { collection = newCollection; spriteId = newSpriteId; }
    public string GetTextureName() { return CurrentSprite.name; }
    /// <summary>
    /// Here the bounds are a box the size of scale centred on the origin, not the bounds of the
    /// sprite's mesh as in tk2d.
    /// </summary>
    public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), 0)); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode { Loop, Once }
    public string name;
    public string[] frames;
    public float fps = 8f;
    public WrapMode wrapMode = WrapMode.Loop;
}

/// <summary>A library of clips; the host defines the clips whose frames matter (the countdown, for one).</summary>
public class tk2dSpriteAnimation : MonoBehaviour
{
    public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
    public tk2dSpriteAnimationClip GetClipByName(string name) { return clips.Find(c => c.name == name); }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
    public string defaultClip;
    public bool playAutomatically;

    tk2dSpriteAnimationClip current;
    float clipTime;
    float fps;
    bool playing;

    public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }
    public bool IsPlaying(string name) { return playing && current != null && current.name == name; }
    public float ClipFps { get { return fps; } set { fps = value; } }

    void Start() { if (playAutomatically && !playing) Play(); }

    public void Play() { Play(current != null ? current.name : defaultClip); }
    public void Play(string name)
    {
        if (string.IsNullOrEmpty(name)) return;
        tk2dSpriteAnimationClip clip = Library != null ? Library.GetClipByName(name) : null;
        current = clip ?? new tk2dSpriteAnimationClip { name = name, frames = new[] { name + "1", name + "2" } };
        fps = current.fps;
        clipTime = 0f;
        playing = true;
        ShowFrame(0);
    }
    public void Stop() { playing = false; }

    void ShowFrame(int i)
    {
        tk2dBaseSprite s = Sprite;
        if (s != null && current.frames.Length > 0) s.SetSprite(current.frames[Math.Min(i, current.frames.Length - 1)]);
    }

    void Update()
    {
        if (!playing || current == null || current.frames.Length == 0) return;
        clipTime += Time.deltaTime * fps;
        int frame = (int)clipTime;
        if (frame >= current.frames.Length && current.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
        {
            ShowFrame(current.frames.Length - 1);
            playing = false;
            return;
        }
        ShowFrame(frame % current.frames.Length);
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    /// <summary>
    /// Empty here, whereas tk2d's Commit rebuilds the text mesh from the current text and colour.
    /// </summary>
    public void Commit() { }
}

public class tk2dCamera : MonoBehaviour { }

/// <summary>A tappable button: a tap on its collider sends its message (the game's Click* handler) to its target.</summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    void OnMouseUpAsButton()
    {
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, gameObject, SendMessageOptions.RequireReceiver);
    }
}
