/*
 * Writes one string to both a body and a shadow text mesh and remembers it for ShowingStr. Clear
 * blanks both meshes but keeps the remembered string, and SetColor tints only the body.
 */
using UnityEngine;

public class UIShadowTextMesh : MonoBehaviour
{
	public TextMesh m_textBody;
	public TextMesh m_textShadow;
	
	string m_showingStr = "";

	public void SetStr(string str)
	{
		if(m_textBody)
			m_textBody.text = str;
		
		if(m_textShadow)
			m_textShadow.text = str;
		
		m_showingStr = str;
	}
	
	public void SetColor(Color color)
	{
		m_textBody.color = color;
	}
	
	public void Clear()
	{
		if(m_textBody)
			m_textBody.text = "";
		
		if(m_textShadow)
			m_textShadow.text = "";
	}
	
	public string ShowingStr()
	{
		return m_showingStr;
	}
}
