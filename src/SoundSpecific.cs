/// <summary>
/// Sound names returned by Hermes.GetSoundSpecific. It holds title and camp day and night music and
/// window, button, tab, upgrade and scroll effects.
/// </summary>
public class SoundSpecific
{
    public string m_titleBGM;

    public string m_campDayBGM1;

    public string m_campDayBGM2;

    public string m_campNightBGM1;

    public string m_campNightBGM2;

    public string m_openWindowSE;

    public string m_closeWindowSE;

    public string m_upgradeSuccessSE;

    public string m_closeButtonPressSE;

    public string m_tabPressSE;

    public string m_buttonPressSE;

    public string m_openScrollSE;
}

