using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Plays a plot (ResourcePath.PlotXMLDir + plot ID): each line shows its speaker's name and the
/// speaker's character on its side; a tap goes to the next line, and after the last one the finish
/// delegate runs. Its screen-wide collider takes taps only while a plot plays.
/// </summary>
public class PlotDialogue : MonoBehaviour
{
    public UILabel m_speakerName;
    public UILabel m_line;
    public DialogueCharacter m_leftCharacter;
    public DialogueCharacter m_rightCharacter;

    private PlotLine[] m_lines = null;
    private int m_lineIndex = 0;
    private bool m_playing = false;
    private OnPlotDialogueFinishDelegate m_onFinish = null;

    /// <summary>
    /// False, and nothing plays, for an unknown plot ID or while a plot plays.
    /// </summary>
    public bool Play(string plotID, PlotDialogue.OnPlotDialogueFinishDelegate onFinish)
    {
        TextAsset textAsset = Resources.Load(ResourcePath.PlotXMLDir + plotID) as TextAsset;
        if (m_playing || textAsset == null)
        {
            Debug.LogWarning("Cannot play plot: " + plotID);
            return false;
        }
        m_lines = (PlotLine[])new XmlSerializer(typeof(PlotLine[]), new XmlRootAttribute("Plot")).Deserialize(new StringReader(textAsset.text));
        m_onFinish = onFinish;
        m_playing = true;
        GetComponent<Collider>().enabled = true;
        m_lineIndex = 0;
        m_leftCharacter.SetTransparant();
        m_rightCharacter.SetTransparant();
        ShowLine();
        return true;
    }

    protected void Update()
    {
        if (m_playing && Input.GetMouseButtonUp(0))
        {
            m_lineIndex++;
            if (m_lineIndex < m_lines.Length)
            {
                ShowLine();
            }
            else
            {
                m_playing = false;
                GetComponent<Collider>().enabled = false;
                m_onFinish();
            }
        }
    }

    private void ShowLine()
    {
        PlotLine line = m_lines[m_lineIndex];
        m_speakerName.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.PlotSpeakerName, GameDef.UsingLanguage, line.m_speaker);
        m_line.text = line.m_line;
        DialogueCharacter character = (line.m_side == UnitDefine.UnitFacing.Left) ? m_leftCharacter : m_rightCharacter;
        character.SetSprite(line.m_character);
        character.ResetAlpha();
    }

    public delegate void OnPlotDialogueFinishDelegate();

    /// <summary>
    /// One line of a plot file: the speaker (a key of the PlotSpeakerName strings), the character
    /// sprite shown on the speaker's side, and the text.
    /// </summary>
    [XmlType("l")]
    public class PlotLine
    {
        [XmlAttribute("sp")]
        public string m_speaker;

        [XmlAttribute("ch")]
        public string m_character;

        [XmlAttribute("side")]
        public UnitDefine.UnitFacing m_side = UnitDefine.UnitFacing.Left;

        [XmlText]
        public string m_line;
    }
}
