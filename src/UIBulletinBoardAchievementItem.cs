using UnityEngine;

/// <summary>
/// One row of the achievement tab: the title and the reward of an earned achievement. A negative ID
/// marks the row as unused.
/// </summary>
public class UIBulletinBoardAchievementItem : MonoBehaviour
{
    public delegate void ClaimDelegate(int achievementID);
    private ClaimDelegate m_claimDelegate;

    public UILabel m_titleLabel;
    public UILabel m_rewardLabel;

    private int m_achievementID = -1;

    // *** Public ***

    public void Setup(int achievementID, bool claimed, ClaimDelegate claimDelegate)
    {
        m_achievementID = achievementID;
        m_claimDelegate = claimDelegate;

        // Ids are zero-padded to three digits for the string key, as the achievement pop-up does.
        m_titleLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Achievement, GameDef.UsingLanguage, achievementID.ToString("000") + "_title");

        int reward = AchievementHelper.GetReward(achievementID);
        if (reward <= 0)
        {
            m_rewardLabel.text = string.Empty;
        }
        else if (claimed)
        {
            m_rewardLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Achievement_Reward_Claimed");
        }
        else
        {
            m_rewardLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Achievement_Reward") + ": " + reward.ToString();
        }
    }

    public void Drop()
    {
        m_achievementID = -1;
        m_titleLabel.text = "--";
        m_rewardLabel.text = string.Empty;
    }

    // *** Button ***

    private void OnClaimButton()
    {
        if (m_achievementID >= 0)
        {
            m_claimDelegate(m_achievementID);
        }
    }
}
