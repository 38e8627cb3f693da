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
		
		// A change in either colour is applied.
		if(text != null && (text.color != color || text.color2 != color2)){
			text.color = color;
			text.color2 = color2;
			text.Commit();
		}
		
	}
}
