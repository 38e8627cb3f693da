// Stand-in for 2D Toolkit (tk2d, Unikron): only the members the game calls. There are no meshes
// or sprite atlases here: sprites keep their sprite name, colour and scale, animators the clip
// they play, text meshes their text, and a collection is a plain object with the asked name.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class tk2dBaseSprite : MonoBehaviour
{
    string m_spriteName;

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    public Vector3 scale { get; set; } = new Vector3(1f, 1f, 1f);

    public bool SetSprite(string spriteName)
    {
        m_spriteName = spriteName;
        Build();
        return true;
    }

    public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
    {
        return SetSprite(spriteName);
    }

    /// <summary>
    /// tk2d rebuilds the sprite's mesh here; there is no mesh to build.
    /// </summary>
    public virtual void Build()
    {
    }

    public override string Describe()
    {
        return m_spriteName == null ? null : "sprite=" + m_spriteName;
    }
}

public class tk2dSprite : tk2dBaseSprite
{

}

public class tk2dAnimatedSprite : tk2dSprite
{
    string m_clip;

    /// <summary>
    /// Plays the sprite's default clip.
    /// </summary>
    public void Play()
    {
        m_clip = "default";
    }

    public override string Describe()
    {
        string sprite = base.Describe();
        return m_clip == null ? sprite : (sprite == null ? "" : sprite + " ") + "anim=" + m_clip;
    }
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Vector2 _clipBottomLeft;

    public Vector2 _clipTopRight;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    string m_clip;

    public void Play(string name)
    {
        m_clip = name;
    }

    public override string Describe()
    {
        return m_clip == null ? null : "anim=" + m_clip;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; }

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    public Color color2 { get; set; } = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// tk2d rebuilds the text mesh from text and colours here; there is no mesh to build.
    /// </summary>
    public void Commit()
    {
    }

    public override string Describe()
    {
        return Quoted("text", text);
    }
}

public class tk2dButton : MonoBehaviour
{
    public string buttonUpSprite;

    public string buttonDownSprite;

    /// <summary>
    /// tk2d looks the sprite names up in the sprite collection for the press states; there is no
    /// collection to look them up in, and the names stay in the fields.
    /// </summary>
    public void UpdateSpriteIds()
    {
    }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{

}

public static class tk2dSystem
{
    public static T LoadResourceByName<T>(string name) where T : Object
    {
        T resource = (T)Activator.CreateInstance(typeof(T));
        resource.name = name;
        return resource;
    }
}
