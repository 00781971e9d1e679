using UnityEngine;

/// <summary>
/// Layout units of a portrait reference screen 480 high, scaled to the real screen's height.
/// </summary>
public static class Tools {

	private const float ReferenceHeight = 480f;

	public static float ScreenHeightCoefficient {
		get { return Screen.height / ReferenceHeight; }
	}

	public static float ScaleScalar(float value) {
		return value * ScreenHeightCoefficient;
	}

	/// <summary>
	/// With a centre flag the coordinate is the offset of the rect's centre from the screen's centre.
	/// </summary>
	public static Rect ScaledRect(float x, float y, float width, float height, bool centerX = false, bool centerY = false) {
		float w = ScaleScalar(width);
		float h = ScaleScalar(height);
		return new Rect(centerX ? Screen.width / 2f + ScaleScalar(x) - w / 2 : ScaleScalar(x),
		                centerY ? Screen.height / 2f + ScaleScalar(y) - h / 2 : ScaleScalar(y), w, h);
	}

	public static Rect ScaleRect(Rect rect, bool centerX = false, bool centerY = false) {
		return ScaledRect(rect.x, rect.y, rect.width, rect.height, centerX, centerY);
	}

	/// <summary>
	/// Touch y runs up from the bottom of the screen, GUI y down from the top.
	/// </summary>
	public static bool IsInsideRect(Vector2 touchPosition, Rect guiRect) {
		return guiRect.Contains(new Vector2(touchPosition.x, Screen.height - touchPosition.y));
	}
}
