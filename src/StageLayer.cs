/*
 * Groups the StageBlocks of one parallax layer with the coins and loot items riding on it.
 * ShiftOffset scales the scroll offset by m_shiftRate and moves the blocks and every attached item
 * by that amount. Items that pass the auto-trigger line are triggered, and items join or leave
 * through the Attach and Dettach methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageLayer : MonoBehaviour {
    public StageBlock[] m_blocks;
    /// <summary>
    /// Parallax factor: at 0.5, an offset of 10 moves this layer's blocks and items by 5.
    /// </summary>
    public double m_shiftRate = 1.0;

    private List<Coin> m_coinAttached = new List<Coin>();
    private List<LootEq> m_lootEqAttached = new List<LootEq>();
    private List<LootExp> m_lootExpAttached = new List<LootExp>();
    /// <summary>
    /// Local x below which an attached item is triggered during ShiftOffset.
    /// </summary>
    private float m_autoTriggerLine = -130.0f;

    public void ShiftOffset(double offset)
    {
        foreach(var block in m_blocks)
        {
            block.ShiftOffset(offset * m_shiftRate);
        }

        foreach( Coin coin in m_coinAttached )
        {
            coin.ShiftOffset( (float) ( offset * m_shiftRate ) );
            // Checked after every move, so an item past the line is triggered on each shift for as
            // long as it stays in the list.
            if ( coin.transform.localPosition.x < m_autoTriggerLine )
            {
                coin.OnTrigger();
            }
        }

        foreach (LootEq lootEq in m_lootEqAttached)
        {
            lootEq.ShiftOffset((float)(offset * m_shiftRate));
            if ( lootEq.transform.localPosition.x < m_autoTriggerLine )
            {
                lootEq.OnTrigger();
            }
        }

        foreach (LootExp lootExp in m_lootExpAttached)
        {
            lootExp.ShiftOffset((float)(offset * m_shiftRate));
            if ( lootExp.transform.localPosition.x < m_autoTriggerLine )
            {
                lootExp.OnTrigger();
            }
        }
    }

    public void SetSprite(string spriteName)
    {
        foreach (var block in m_blocks)
        {
            block.SetSprite(spriteName);
        }
    }

    public void SetShowRate(float showRate)
    {
        foreach (var block in m_blocks)
        {
            block.SetShowRate(showRate);
        }
    }

    /// <summary>
    /// List.Add accepts duplicates. The Dettach methods use Remove, which drops one occurrence and
    /// does nothing for an item that is not in the list.
    /// </summary>
    public void AttachCoin( Coin coin )
    {
        m_coinAttached.Add( coin );
    }
    public void DettachCoin( Coin coin )
    {
        m_coinAttached.Remove( coin );
    }

    public void AttachLootEq( LootEq lootEq )
    {
        m_lootEqAttached.Add( lootEq );
    }
    public void DettachLootEq( LootEq lootEq )
    {
        m_lootEqAttached.Remove( lootEq );
    }

    public void AttachLootExp( LootExp lootExp )
    {
        m_lootExpAttached.Add( lootExp );
    }
    public void DettachLootExp( LootExp lootExp )
    {
        m_lootExpAttached.Remove( lootExp );
    }

    /// <summary>
    /// Triggers every attached item whatever its position; the lists are left unchanged.
    /// </summary>
    public void TriggerAllLoots()
    {
        foreach ( Coin coin in m_coinAttached )
        {
            coin.OnTrigger();
        }

        foreach ( LootEq lootEq in m_lootEqAttached )
        {
            lootEq.OnTrigger();
        }

        foreach ( LootExp lootExp in m_lootExpAttached )
        {
            lootExp.OnTrigger();
        }
    }

    /// <summary>
    /// Only the blocks are reset; attached items stay in their lists.
    /// </summary>
    public void Reset()
    {
        foreach (var block in m_blocks)
        {
            block.Reset();
        }
    }
}
