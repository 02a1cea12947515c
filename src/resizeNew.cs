using UnityEngine;

public class resizeNew : MonoBehaviour
{
	void Start() {
	}

	/// <summary>
	/// Recomputed every frame so orientation or resolution changes are followed.
	/// </summary>
	void Update() {
		Resize();
	}

	void Resize() {
		SpriteRenderer mySpriteRenderer = GetComponent<SpriteRenderer>();
		if (mySpriteRenderer == null) {
			return;
		}

		// Reset first so the scale is computed from the sprite's unscaled size each frame.
		transform.localScale = Vector3.one;

		// Sprite originalni
		float spriteWidth = mySpriteRenderer.sprite.bounds.size.x;
		float spriteHeight = mySpriteRenderer.sprite.bounds.size.y;

		// Calculate object sizes.
		float worldScreenHeight = Camera.main.orthographicSize * 2;
		// Visible world width from height and aspect ratio, e.g. height 10 at 1920x1080 gives
		// 17.78.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		// Start da bi popunio ekran
		Vector3 tmpScale = transform.localScale;
		// 0.8 procenato širine bi stajao sa strane kako bi se video Background
		tmpScale.x = worldScreenWidth / spriteWidth * 0.8f;
		transform.localScale = tmpScale;

		// Start da bi popunio ekran
		Vector3 tmpScale2 = transform.localScale;
		// Height fills half the view, so the aspect ratio is not preserved.
		tmpScale2.y = worldScreenHeight / spriteHeight * 0.5f;
		transform.localScale = tmpScale2;

		// source
		// http://answers.unity3d.com/questions/1232905/scaling-background-image-to-always-fit-all-screen.html
	}
}
