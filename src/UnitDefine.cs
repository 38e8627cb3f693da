/*
 * Groups unit enums: facing (Left, Right or Any), attack act and role.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitDefine
{
    public enum UnitFacing
    {
        Left, Right, Any
    }

    public enum AttackAct
    {
        Melee
    }

    public enum Role
    {
        Melee
    }
}

