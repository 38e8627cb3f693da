using UnityEngine;

/// <summary>
/// One NPC slot of the camp. Setup puts an NPC of the NPC data in it; a talk plays the NPC's lines
/// through the camp, one a tap on the line trigger, and then opens the NPC's action.
/// </summary>
public class NPC : MonoBehaviour
{
    public tk2dSprite m_body;
    //name tag over the NPC, hidden while a talk or an action runs
    public GameObject m_tag;
    private string m_ID = string.Empty;
    public NPCData.ActType m_actType = NPCData.ActType.None;

    private UnitDefine.UnitFacing m_facing = UnitDefine.UnitFacing.Any;
    private NPCLine[] m_lines = null;
    private int m_lineIndex = 0;
    private Camp m_camp = null;
    private GameObject m_lineBubble = null;

    public void Setup(string npcID, UnitDefine.UnitFacing facing)
    {
        NPCData data = NPCData.Get(npcID);
        m_ID = npcID;
        m_actType = data.m_actType;
        m_lines = data.m_lines;
        m_facing = facing;
        m_body.SetSprite(data.m_sprite);
        ResetFacing();
        gameObject.SetActive(true);
    }

    public void ShowTag()
    {
        m_tag.SetActive(true);
    }

    public void HideTag()
    {
        m_tag.SetActive(false);
    }

    public void ResetFacing()
    {
        Face(m_facing);
    }

    /// <summary>
    /// Called by CampMover when the player has walked up: the NPC turns to the player and the first
    /// line plays (with no lines the action opens at once).
    /// </summary>
    public void Talk(Camp camp, float playerX)
    {
        m_camp = camp;
        m_camp.StartPlayNPCLine(this);
        Face((playerX < transform.localPosition.x) ? UnitDefine.UnitFacing.Left : UnitDefine.UnitFacing.Right);
        m_lineIndex = -1;
        NextLine();
    }

    public void NextLine()
    {
        m_lineIndex++;
        if (m_lines != null && m_lineIndex < m_lines.Length)
        {
            m_camp.PlayLine(m_lines[m_lineIndex]);
        }
        else
        {
            m_camp.StopPlayNPCLine();
            m_camp.OpenUI(m_actType);
        }
    }

    public void HideLine()
    {
        if (m_lineBubble != null)
        {
            Destroy(m_lineBubble);
            m_lineBubble = null;
        }
    }

    public void DisplayLine(string line)
    {
        m_lineBubble = ShowLineBubble(m_lineBubble, transform, line);
    }

    public string ID()
    {
        return m_ID;
    }

    /// <summary>
    /// Shows a line (a key of the NPC strings) in the speaker's bubble, making the bubble on first use.
    /// </summary>
    public static GameObject ShowLineBubble(GameObject bubble, Transform speaker, string line)
    {
        if (bubble == null)
        {
            bubble = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.LineBubbleObjectName)) as GameObject;
            bubble.transform.parent = speaker;
            bubble.transform.localPosition = new Vector3(0.0f, 80.0f, -1.0f);
        }
        bubble.GetComponent<UILabel>().text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.NPC, GameDef.UsingLanguage, line);
        return bubble;
    }

    private void Face(UnitDefine.UnitFacing facing)
    {
        // The sprites look right; Any (a station such as the storage) never turns.
        if (facing != UnitDefine.UnitFacing.Any && m_facing != UnitDefine.UnitFacing.Any)
        {
            m_body.scale = new Vector3((facing == UnitDefine.UnitFacing.Left) ? -1.0f : 1.0f, 1.0f, 1.0f);
        }
    }
}
