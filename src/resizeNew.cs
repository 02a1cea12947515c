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
		transform.localScale = new Vector3(1, 1, 1);

		// Sprite originalni
		float worldScreenWidth = mySpriteRenderer.sprite.bounds.size.x;
		float worldScreenHeight = mySpriteRenderer.sprite.bounds.size.y;

		// Calculate object sizes.
		float worldScreenHeight2 = Camera.main.orthographicSize * 2;
		// Visible world width from height and aspect ratio, e.g. height 10 at 1920x1080 gives
		// 17.78.
		float worldScreenWidth2 = worldScreenHeight2 / Screen.height * Screen.width;

		// Start da bi popunio ekran
		Vector3 tmpScale = transform.localScale;
		// 0.8 procenato ÅĄirine bi stajao sa strane kako bi se video Background
		tmpScale.x = worldScreenWidth2 / worldScreenWidth * 0.8f;
		transform.localScale = tmpScale;

		// Start da bi popunio ekran
		Vector3 tmpScale2 = transform.localScale;
		// Height fills half the view, so the aspect ratio is not preserved.
		tmpScale2.y = worldScreenHeight2 / worldScreenHeight * 0.5f;
		transform.localScale = tmpScale2;

		// source
		// http://answers.unity3d.com/questions/1232905/scaling-background-image-to-always-fit-all-screen.html
	}
}
