using UnityEngine;
using System.Collections.Generic;

public class SaveRecord
{
    public int m_recordTime;

    public int m_recordManualUnitCount;
}

