using UnityEngine;

/// <summary>
/// Keeps a character's body sprite and its shadow sprite in step for colour, scale, sprite and
/// animation.
/// </summary>
public class DialogueCharacter : MonoBehaviour {

	public tk2dSprite m_characterBody;
	public tk2dSprite m_characterShadow;

	/// <summary>
	/// Resets the alpha of character's body to 100% and of its shadow to 30%.
	/// </summary>
	public void ResetAlpha() {
		// Only alpha changes; the existing RGB tint is kept.
		m_characterBody.color = new Color(m_characterBody.color.r, m_characterBody.color.g, m_characterBody.color.b, 1f);
		// The shadow rests at 30% alpha rather than full opacity.
		m_characterShadow.color = new Color(m_characterShadow.color.r, m_characterShadow.color.g, m_characterShadow.color.b, 0.3f);
	}

	/// <summary>
	/// Sets the alpha of character's body and shadow to 0%.
	/// </summary>
	public void SetTransparant() {
		m_characterBody.color = new Color(m_characterBody.color.r, m_characterBody.color.g, m_characterBody.color.b, 0f);
		m_characterShadow.color = new Color(m_characterShadow.color.r, m_characterShadow.color.g, m_characterShadow.color.b, 0f);
	}

	/// <summary>
	/// Sets the scale of character's body and shadow.
	/// </summary>
	/// <param name="scale">Vector3 that defines the scale.</param>
	public void SetScale(Vector3 scale) {
		m_characterBody.scale = scale;
		m_characterShadow.scale = scale;
	}

	/// <summary>
	/// Sets the sprite name of character's body and shadow.
	/// </summary>
	/// <param name="spriteName">The string that defines the new sprite name.</param>
	public void SetSprite(string spriteName) {
		m_characterBody.SetSprite(spriteName);
		// Both sprites take the same name, so the collection must hold a sprite with that name for
		// the body and the shadow.
		m_characterShadow.SetSprite(spriteName);
	}

	/// <summary>
	/// Plays the specified animation.
	/// </summary>
	/// <param name="animationName">Animation name.</param>
	public void PlayAnimation(string animationName) {
		// Both child sprites need an Animation component holding a clip with this name.
		m_characterBody.GetComponent<Animation>().Play(animationName);
		m_characterShadow.GetComponent<Animation>().Play(animationName);
	}

	/// <summary>
	/// Plays the specified animation on the parent object.
	/// </summary>
	/// <param name="animationName">Animation name.</param>
	public void PlayParantAnimation(string animationName) {
		// Needs a parent with an Animation component.
		transform.parent.GetComponent<Animation>().Play(animationName);
	}

	/// <summary>
	/// Sets the local position of character's body and shadow.
	/// </summary>
	/// <param name="position">Position.</param>
	public void SetLocalPosition(Vector3 position) {
		// Moves this object's own transform, so the body and shadow move only as its children.
		transform.localPosition = position;
	}

	/// <summary>
	/// Hard resets the animation of character's body and shadow.
	/// </summary>
	public void HardResetAnimation() {
		//Body
		m_characterBody.GetComponent<Animation>().Play();
		// Sample applies the first frame of the default clip at once; Stop then halts playback and
		// leaves the sprite posed on that frame.
		m_characterBody.GetComponent<Animation>().Sample();
		m_characterBody.GetComponent<Animation>().Stop();

		//Shadow
		m_characterShadow.GetComponent<Animation>().Play();
		m_characterShadow.GetComponent<Animation>().Sample();
		m_characterShadow.GetComponent<Animation>().Stop();
	}
}
