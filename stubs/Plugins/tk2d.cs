using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color { get; set; }

    public Vector3 scale { get; set; }

    public bool SetSprite(string spriteName)
    {
        throw new System.NotImplementedException();
    }

    public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
    {
        throw new System.NotImplementedException();
    }

    public virtual void Build()
    {
        throw new System.NotImplementedException();
    }
}

public class tk2dSprite : tk2dBaseSprite
{

}

public class tk2dAnimatedSprite : tk2dSprite
{
    public void Play()
    {
        throw new System.NotImplementedException();
    }
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Vector2 _clipBottomLeft;

    public Vector2 _clipTopRight;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public void Play(string name)
    {
        throw new System.NotImplementedException();
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; }

    public Color color { get; set; }

    public Color color2 { get; set; }

    public void Commit()
    {
        throw new System.NotImplementedException();
    }
}

public class tk2dButton : MonoBehaviour
{
    public string buttonUpSprite;

    public string buttonDownSprite;

    public void UpdateSpriteIds()
    {
        throw new System.NotImplementedException();
    }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{

}

public static class tk2dSystem
{
    public static T LoadResourceByName<T>(string name) where T : Object
    {
        throw new System.NotImplementedException();
    }
}

