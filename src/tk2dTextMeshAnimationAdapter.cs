using UnityEngine;

public class tk2dTextMeshAnimationAdapter : MonoBehaviour {
	
	private tk2dTextMesh text;
	
	public Color color = Color.white;
	
	public Color color2 = Color.white;
	
	// Use this for initialization
	void Start () {
		text = GetComponent<tk2dTextMesh>();
		if (text != null){
			text.color = color;
			text.color2 = color2;
			text.Commit();
		}
	}
	
	void FixedUpdate () {
		
		// Only color is compared, so a change in color2 alone is not applied.
		if(text.color != color){
			text.color = color;
			text.color2 = color2;
			text.Commit();
		}
		
	}
}
