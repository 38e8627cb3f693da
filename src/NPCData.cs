using UnityEngine;
using System.Collections.Generic;

public class NPCData
{
    public enum ActType
    {
        None, Merchant, Formation, BuddyCollection, Storage, BulletinBoard, Jukebox, SysConfig, EnterArena, SwitchAdvance, Debug, Enter0_2, Donate
    }
}

