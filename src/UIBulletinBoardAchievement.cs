using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Achievement tab: pages of the earned achievements with their rewards. Claiming a reward adds
/// its cash once and saves at once.
/// </summary>
public class UIBulletinBoardAchievement : UIBulletinBoardPagedList
{
    public delegate void OnRefreshCashDisplayDelegate();
    private OnRefreshCashDisplayDelegate m_onRefreshCashDisplay;

    public UIBulletinBoardAchievementItem[] m_items;

    private SaveTrunk m_st;
    private List<int> m_earnedIDs = new List<int>();

    // *** Public ***

    public void Setup(SaveTrunk st, OnRefreshCashDisplayDelegate onRefreshCashDisplay)
    {
        m_st = st;
        m_onRefreshCashDisplay = onRefreshCashDisplay;
    }

    /// <summary>
    /// The list is read again on every Show, so achievements earned while the board is open
    /// appear on the next tab switch.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);

        m_earnedIDs.Clear();
        for (int i = 0; i < m_st.m_earnedAchievement.Length; i++)
        {
            if (m_st.m_earnedAchievement[i])
            {
                m_earnedIDs.Add(i);
            }
        }

        DisplayCurrentPage();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // *** Logic ***

    private void ClaimReward(int achievementID)
    {
        int reward = AchievementHelper.GetReward(achievementID);

        // A reward is paid only once; claimed or empty rewards ignore the click.
        if (reward > 0 && !m_st.m_claimedAchievementReward[achievementID])
        {
            m_st.m_claimedAchievementReward[achievementID] = true;
            m_st.m_cash += reward;
            SLWiz.Save();

            Ekho.PlaySound(Hermes.GetSoundSpecific().m_upgradeSuccessSE);

            m_onRefreshCashDisplay();

            DisplayCurrentPage();
        }
    }

    protected override int EntryCount()
    {
        return m_earnedIDs.Count;
    }

    protected override int SlotCount()
    {
        return m_items.Length;
    }

    protected override void DisplaySlot(int slot, int index)
    {
        if (index < m_earnedIDs.Count)
        {
            int id = m_earnedIDs[index];
            m_items[slot].Setup(id, m_st.m_claimedAchievementReward[id], ClaimReward);
        }
        else
        {
            m_items[slot].Drop();
        }
    }
}
