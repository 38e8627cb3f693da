using UnityEngine;
using System.Collections.Generic;

public abstract class TutorialInterface : MonoBehaviour
{
    public abstract void End();
}

