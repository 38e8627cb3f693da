/*
 * A component holding 25 ambient light colors that can be edited per instance in the Unity
 * Inspector. Every default entry is black with full alpha, because the three-argument Color
 * constructor sets alpha to 1. Any tint therefore comes from values set on the instance.
 */
using UnityEngine;

public class TimeAmbientColorDef : MonoBehaviour {
	public Color[] m_ambientLightColors = new Color[25] {
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f),
		new Color(0.0f, 0.0f, 0.0f)
	};
}
