// Stand-in for EZ GUI (Above and Beyond Software): only EZScreenPlacement.PositionOnScreen.
using UnityEngine;

public class EZScreenPlacement : MonoBehaviour
{
    /// <summary>
    /// EZ GUI moves the object to its screen anchor; there is no screen layout here, so nothing moves.
    /// </summary>
    public void PositionOnScreen()
    {
    }
}
