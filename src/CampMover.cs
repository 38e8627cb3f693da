/*
 * Each frame, moves the camp player toward a 2D target at m_speed units a second. A ground tap or
 * NPC tap shows a marker particle and sets the target. For an NPC, the player stops m_talkDistance
 * away on its own side and, on arrival, the NPC's Talk runs. DisplayLine and HideLine keep one
 * line bubble for the player.
 */
using UnityEngine;

/// <summary>
/// The player in the camp: walks to a tapped spot or NPC (the x kept within the camp's extent) and
/// starts the talk when it reaches the NPC.
/// </summary>
public class CampMover : MonoBehaviour
{
    public Camp m_camp;
    public tk2dSprite m_body;
    public float m_speed = 200.0f;
    //how far beside an NPC the player stops
    public float m_talkDistance = 40.0f;

    private float m_campExtant = 0.0f;
    private bool m_moving = false;
    private Vector2 m_target;
    private NPC m_targetNPC = null;
    private GameObject m_lineBubble = null;

    public void Initial(float campExtant)
    {
        m_campExtant = campExtant;
    }

    public void CommandMoveToLocalPosition(Vector3 position)
    {
        ParticleKeeper.ShowParticle(ResourcePath.TargetGroundObjectName, position);
        m_targetNPC = null;
        MoveTo(position.x, position.y);
    }

    public void CommandMoveToNPC(NPC npc)
    {
        ParticleKeeper.ShowParticle(ResourcePath.TargetNPCObjectName, npc.transform.position);
        m_targetNPC = npc;
        Vector3 npcPosition = npc.transform.localPosition;
        // The player stops on the side it comes from: from x 100 toward an NPC at x 300, it stops
        // at 260 with the default 40.
        float side = (transform.localPosition.x < npcPosition.x) ? -m_talkDistance : m_talkDistance;
        MoveTo(npcPosition.x + side, npcPosition.y);
    }

    public void DisplayLine(string line)
    {
        m_lineBubble = NPC.ShowLineBubble(m_lineBubble, transform, line);
    }

    public void HideLine()
    {
        if (m_lineBubble != null)
        {
            Destroy(m_lineBubble);
            m_lineBubble = null;
        }
    }

    private void MoveTo(float x, float y)
    {
        // Until Initial runs, the extent is 0, so every target x clamps to 0; with extent 300, a
        // target at x 500 becomes 300.
        m_target = new Vector2(System.Math.Max(-m_campExtant, System.Math.Min(m_campExtant, x)), y);
        m_moving = true;
        // The sprite looks right.
        m_body.scale = new Vector3((m_target.x < transform.localPosition.x) ? -1.0f : 1.0f, 1.0f, 1.0f);
    }

    private void Update()
    {
        if (m_moving)
        {
            Vector3 position = transform.localPosition;
            float dx = m_target.x - position.x;
            float dy = m_target.y - position.y;
            float distance = (float)System.Math.Sqrt(dx * dx + dy * dy);
            float step = m_speed * Time.deltaTime;
            // When this frame's step reaches or passes the target, the player lands on it exactly
            // and stops, so it never overshoots.
            if (distance <= step)
            {
                transform.localPosition = m_camp.Point2To3(m_target);
                m_moving = false;
                if (m_targetNPC != null)
                {
                    NPC npc = m_targetNPC;
                    m_targetNPC = null;
                    npc.Talk(m_camp, m_target.x);
                }
            }
            else
            {
                // Advances step units along the direction (dx, dy)/distance; Camp.Point2To3 turns
                // the 2D spot into the local position.
                transform.localPosition = m_camp.Point2To3(new Vector2(position.x + dx * step / distance, position.y + dy * step / distance));
            }
        }
    }
}
