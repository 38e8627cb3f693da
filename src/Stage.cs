/*
 * Drives a scrolling backdrop built from six StageLayer objects. ShiftOffset passes one scroll
 * offset to every layer, and each layer scales it by its own rate. SetStage looks up a stage
 * definition by ID and hands its sprite names and display rates to the layers, while Reset returns
 * them all to the empty sprite.
 */
using UnityEngine;

public class Stage : MonoBehaviour {
    public StageLayer m_layer01;
    public StageLayer m_layer02_U;
    public StageLayer m_layer02_B;
    public StageLayer m_layer03_1;
    public StageLayer m_layer03_2;
    public StageLayer m_layer03_3;

    /// <summary>
    /// Filled through the ref argument of GetStageCompound during SetStage.
    /// </summary>
    private StageCompound m_stageCompound;

    public void ShiftOffset(double offset)
    {
        m_layer01.ShiftOffset(offset);
        m_layer02_U.ShiftOffset(offset);
        m_layer02_B.ShiftOffset(offset);
        m_layer03_1.ShiftOffset(offset);
        m_layer03_2.ShiftOffset(offset);
        m_layer03_3.ShiftOffset(offset);
    }

    /// <summary>
    /// Logs and returns false for a null or empty ID, or for an ID the collection does not know. A
    /// blank sprite name in the definition leaves that layer's current sprite and rate untouched,
    /// so earlier settings survive.
    /// </summary>
    public bool SetStage(string stageID)
    {
        if(!string.IsNullOrEmpty(stageID))
        {
            StageCollection m_stageCollection = Hermes.GetStageCollection();
            if(m_stageCollection.GetStageCompound(stageID, ref m_stageCompound))
            {
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer01Sprite))
                {
                    m_layer01.SetSprite(m_stageCompound.m_layer01Sprite);
                }
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer02Sprite))
                {
                    // Both second layers share one base name plus a suffix: base "hill" gives
                    // "hill_U" and "hill_B".
                    m_layer02_U.SetSprite(m_stageCompound.m_layer02Sprite+"_U");
                }
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer02Sprite))
                {
                    m_layer02_B.SetSprite(m_stageCompound.m_layer02Sprite + "_B");
                }
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer03_1Sprite))
                {
                    m_layer03_1.SetSprite(m_stageCompound.m_layer03_1Sprite);
                    // Only the three third-layer groups receive a display rate; the other layers
                    // keep whatever rate their blocks already have.
                    m_layer03_1.SetShowRate(m_stageCompound.m_layer03_1DisplayRate);
                }
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer03_2Sprite))
                {
                    m_layer03_2.SetSprite(m_stageCompound.m_layer03_2Sprite);
                    m_layer03_2.SetShowRate(m_stageCompound.m_layer03_2DisplayRate);
                }
                if (!string.IsNullOrEmpty(m_stageCompound.m_layer03_3Sprite))
                {
                    m_layer03_3.SetSprite(m_stageCompound.m_layer03_3Sprite);
                    m_layer03_3.SetShowRate(m_stageCompound.m_layer03_3DisplayRate);
                }
                return true;
            }
            else
            {
                Debug.Log("Cant find stage ID: " + stageID);    
                return false;
            }
        }
        else
        {
            Debug.Log("Stage ID is null? " + stageID);
            return false;
        }
    }

    /// <summary>
    /// Each layer puts its blocks back to the Empty sprite; attached loot and display rates are not
    /// changed.
    /// </summary>
    public void Reset()
    {
        m_layer01.Reset();
        m_layer02_U.Reset();
        m_layer02_B.Reset();
        m_layer03_1.Reset();
        m_layer03_1.Reset();
        m_layer03_2.Reset();
        m_layer03_2.Reset();
        m_layer03_3.Reset();
        m_layer03_3.Reset();
    }
}
