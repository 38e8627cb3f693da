/*
 * Runs the map scroll as the same kind of timed chain. It slides in, opens with a sound after 0.4
 * s, then after 0.55 s loads the map body, passes it the scene reference and shows it. Closing
 * hides the body and rolls the scroll up, slides it out 0.6 s later, and after another 0.3 s
 * destroys the body, unloads unused assets and calls the outer close callback.
 */
using UnityEngine;

public class UIMap : MonoBehaviour
{
    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    public CampSceneMage m_sceneMage;
	private UIMapBody m_mapBody;

    // *** Public ***
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        GetComponent<Animation>().Play("SlidInScroll");
        Invoke("OpenScroll", 0.4f);

    }


    private void OpenScroll()
    {
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlaySound(soundSpecific.m_openScrollSE);

        GetComponent<Animation>().Play("OpenScroll");
        Invoke("ShowMapBody", 0.55f);
    }
    
    
    private void ShowMapBody()
    {
        GameObject mapBodyObject = Instantiate(Resources.Load(ResourcePath.MapBodyObject), transform.position, Quaternion.identity) as GameObject;

        if (mapBodyObject != null)
        {
            mapBodyObject.transform.parent = transform;
            NGUITools.AddChild(mapBodyObject);
            m_mapBody = mapBodyObject.GetComponent<UIMapBody>();
            // Initial receives the scene reference before Show starts the body.
            m_mapBody.Initial(m_sceneMage);
            m_mapBody.Show(OnMapBodyClose);
        }
    }


    private void OnMapBodyClose()
    {
        if (m_mapBody != null)
        {
           // The body is only hidden here. It is destroyed at the end of the close chain, after
           // the scroll animations finish.
           m_mapBody.gameObject.SetActive(false);
        }

        GetComponent<Animation>().Play("CloseScroll");
        Invoke("SlideOutScroll", 0.6f);
    }
    
    private void SlideOutScroll()
    {
        GetComponent<Animation>().Play("SlidOutScroll");
        Invoke("ScrollCloseDone", 0.3f);
    }
    
    private void ScrollCloseDone()
    {
        if (m_mapBody != null)
        {
            Destroy(m_mapBody.gameObject);
            m_mapBody = null;
     
            Resources.UnloadUnusedAssets();
        }

        if (m_onUICloseDelegate != null)
        {
            m_onUICloseDelegate.Invoke();
        }
    }


}
