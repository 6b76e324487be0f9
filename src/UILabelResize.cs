/*
 * Shrinks a stretched label's relative size by scale while its text is short, and restores the
 * original size once the text is longer than length. It rechecks only when the text length
 * changes.
 */
using UnityEngine;

public class UILabelResize : MonoBehaviour
{
	public int length = 25;
	public UILabel uiLabel;
	public UIStretch uiStretch;
	public Vector2 scale = new Vector2(1, 0.6f);

	private int lastLength;
	private Vector2 origRelativeSize;

	void Start()
	{
		uiLabel = GetComponent<UILabel>();
		uiStretch = GetComponent<UIStretch>();
		origRelativeSize = uiStretch.relativeSize;
	}

	void Update()
	{
		if (lastLength != uiLabel.text.Length)
		{
			lastLength = uiLabel.text.Length;
			// With length 25 and scale (1, 0.6), a 10-character text keeps full width and 60%
			// height.
			if (uiLabel.text.Length <= length)
			{
				uiStretch.relativeSize.x = origRelativeSize.x * scale.x;
				uiStretch.relativeSize.y = origRelativeSize.y * scale.y;
			}
			else
			{
				uiStretch.relativeSize.x = origRelativeSize.x;
				uiStretch.relativeSize.y = origRelativeSize.y;
			}
		}
	}
}
