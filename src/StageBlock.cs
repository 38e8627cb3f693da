/*
 * Moves one sprite block of a scrolling layer across the band from -640 to 640, wrapping it to the
 * opposite edge when it leaves. At each wrap, and whenever a new rate is set, it re-rolls whether
 * the block is shown, so recurring scenery appears only part of the time. Sprites are drawn with
 * tk2dSprite and loaded by name from tk2d resources.
 */
using UnityEngine;

public class StageBlock : MonoBehaviour {
    /// <summary>
    /// Edges of the wrap band, which is 1280 units wide.
    /// </summary>
    private double m_leftBound = -640;
    private double m_rightBound = 640;
    /// <summary>
    /// Chance from 0 to 1 that a roll leaves the block active; 0 hides it on every roll.
    /// </summary>
    private double m_showRate = 1.0f;

    /// <summary>
    /// Steps of magnitude 640 or more are rejected with an error, which keeps each step under one
    /// band width so that a single wrap is enough.
    /// </summary>
    public void ShiftOffset(double offset)
    {
        if (offset < m_rightBound && offset > m_leftBound)
        {
            double targetPosX = this.transform.position.x + offset;
            if (targetPosX > m_rightBound)
            {
                // Overshoot past the right edge re-enters from the left. Example: x 600 with
                // offset 100 gives 700, extra 60, new x -580.
                double extra = targetPosX - m_rightBound;
                this.transform.localPosition = new Vector3((float)(m_leftBound + extra), this.transform.localPosition.y, this.transform.localPosition.z);
                // Hidden blocks still receive ShiftOffset calls, so a block can reappear on a
                // later wrap.
                float showRateRoll = Random.Range(0f, 1f);
                if (showRateRoll < m_showRate)
                {
                    gameObject.SetActive(true);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else if (targetPosX < m_leftBound)
            {
                // Mirror case: x -600 with offset -100 gives -700, extra 60, new x 580.
                double extra = m_leftBound - targetPosX;
                this.transform.localPosition = new Vector3((float)(m_rightBound - extra), this.transform.localPosition.y, this.transform.localPosition.z);
                float showRateRoll = Random.Range(0f, 1f);
                if (showRateRoll < m_showRate)
                {
                    gameObject.SetActive(true);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                this.transform.localPosition = new Vector3((float)targetPosX, this.transform.localPosition.y, this.transform.localPosition.z);
            }
        }
        else
        {
            Debug.LogError("Illegal scene block offset: " + offset);
        }
    }

    /// <summary>
    /// Both the collection and the sprite are looked up as "zs_" plus the name. An empty name or
    /// "Empty" still goes through the load, but zero scale hides the block; any other name restores
    /// unit scale.
    /// </summary>
    public void SetSprite(string spriteName)
    {
        tk2dSprite sprite = this.GetComponent<tk2dSprite>();
        sprite.SetSprite(tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zs_"+spriteName), "zs_"+spriteName);
        if(string.IsNullOrEmpty(spriteName) || spriteName == "Empty")
        {
            sprite.scale = new Vector3(0, 0, 0);
        }
        else
        {
            sprite.scale = new Vector3(1, 1, 1);
        }
    }

    public void SetColor(Color color)
    {
        tk2dSprite sprite = this.GetComponent<tk2dSprite>();
        sprite.color = color;
    }

    /// <summary>
    /// Rolls at once, so visibility is decided now rather than at the next wrap. Example: a rate of
    /// 0.25 leaves about one block in four active.
    /// </summary>
    public void SetShowRate(float showRate)
    {
        m_showRate = showRate;
        float showRateRoll = Random.Range(0f, 1f);
        if (showRateRoll < m_showRate)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the Empty collection without the zs_ prefix and leaves scale, rate and active state as
    /// they are.
    /// </summary>
    public void Reset()
    {
        this.GetComponent<tk2dSprite>().SetSprite(tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("Empty"), "Empty");
    }
}
