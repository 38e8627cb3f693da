/*
 * Holds only the AI type enum, whose single value is Attacker.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitDefaultAIBuilder
{
    public enum UnitAIType
    {
        Attacker
    }
}

