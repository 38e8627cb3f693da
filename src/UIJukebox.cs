/*
 * Runs the jukebox scroll as a chain of timed steps. It slides in, opens with a sound after 0.4 s,
 * then after 0.55 s loads, attaches and shows the song list body. When the body reports closing,
 * the chain runs in reverse: hide the body, roll the scroll up, slide it out 0.6 s later, and
 * after another 0.3 s destroy the body, unload unused assets and call the outer close callback.
 */
using UnityEngine;

public class UIJukebox : MonoBehaviour
{
    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    private UIJukeboxBody m_jukeboxBody;
	
    // *** Public ***

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        GetComponent<Animation>().Play("SlidInScroll");
        // Invoke looks methods up by name, so renaming OpenScroll or any later step breaks the
        // chain without a compile error.
        Invoke("OpenScroll", 0.4f);
    }


    private void OpenScroll()
    {
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlaySound(soundSpecific.m_openScrollSE);

        GetComponent<Animation>().Play("OpenScroll");
        Invoke("ShowBody", 0.55f);
    }


	private void ShowBody()
	{
		GameObject bodyObject = Instantiate(Resources.Load(ResourcePath.JukeboxBodyObject), transform.position, Quaternion.identity) as GameObject;
		
		if (bodyObject != null)
		{
			bodyObject.transform.parent = transform;
			NGUITools.AddChild(bodyObject);
			m_jukeboxBody = bodyObject.GetComponent<UIJukeboxBody>();
			m_jukeboxBody.Initial();
			m_jukeboxBody.Show(OnBodyClose);
		}
	}


    private void OnBodyClose()
    {
        if (m_jukeboxBody != null)
        {
			m_jukeboxBody.gameObject.SetActive(false);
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
        if (m_jukeboxBody != null)
        {
            Destroy(m_jukeboxBody.gameObject);
            m_jukeboxBody = null;

            // Runs only after the body has been destroyed, so the assets it loaded can be
            // released.
            Resources.UnloadUnusedAssets();
        }

        if (m_onUICloseDelegate != null)
        {
            m_onUICloseDelegate.Invoke();
        }
    }

	
}
