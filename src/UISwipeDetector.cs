using UnityEngine;

/// <summary>
/// Reports a right swipe over its collider: NGUI sends OnPress when the touch goes down and when it
/// is released, and the pointer's move in between is the swipe.
/// </summary>
public class UISwipeDetector : MonoBehaviour
{
    public delegate void OnSwipeDelegate();

    /// <summary>
    /// Horizontal move, in screen pixels, that counts as a swipe.
    /// </summary>
    public float m_minSwipeDistance = 50.0f;

    private OnSwipeDelegate m_onSwipeRightDelegate;
    private Vector3 m_pressPosition;

    public void SetOnSwipeRightDelegate(OnSwipeDelegate onSwipeRightDelegate)
    {
        m_onSwipeRightDelegate = onSwipeRightDelegate;
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            m_pressPosition = Input.mousePosition;
            return;
        }

        if (Input.mousePosition.x - m_pressPosition.x >= m_minSwipeDistance)
        {
            m_onSwipeRightDelegate();
        }
    }
}
