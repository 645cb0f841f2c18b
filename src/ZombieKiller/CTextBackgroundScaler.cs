/*
 * Resizes a background Image to fit the text of the Text component on the same object, scaled by
 * width and height multipliers. Awake caches the Text, and sizing runs once, on the first
 * OnRenderObject. RefreshBackgorundSize can be called again when the text changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
public class CTextBackgroundScaler : CExtendedMonoBehaviour
{
	private Text textField;
	[SerializeField]
	private float widthMultiply = 1f;
	[SerializeField]
	private float heightMultiply = 1f;
	[SerializeField]
	private Image background;

	private bool rendered;

	void Awake()
	{
		Debug.Log("Awake");
		textField = GetComponent<Text>();
	}

	void OnRenderObject()
	{
		if (rendered == true)
		{
			return;
		}
		Debug.Log("OnRenderObject");
		RefreshBackgorundSize();
		rendered = true;
	}

	public void RefreshBackgorundSize()
	{
		SetBackgroundSize(GetTextSize());
	}

	private void SetBackgroundSize(Vector2 pTextSize)
	{
		float xSize = pTextSize.x * widthMultiply;
		float ySize = pTextSize.y * heightMultiply;
		Debug.Log(xSize + "," + ySize);
		background.rectTransform.sizeDelta = new Vector2(xSize, ySize);
	}

	/// <summary>
	/// Sums the glyph width of every character and takes the tallest glyph height at the best-fit font size.
	/// For example, glyphs of 10x20 and 12x20 give 22x20, so height follows the tallest glyph, not character count.
	/// </summary>
	private Vector2 GetTextSize()
	{
		float xSize = 0;
		float ySize = 0;

		float defaultGlyphWidth = 1f;

		string text = textField.text;
		char ch;

		foreach (char character in text)
		{
			ch = character;
			CharacterInfo info;

			textField.font.GetCharacterInfo(ch, out info, textField.cachedTextGenerator.fontSizeUsedForBestFit);

			xSize += info.glyphWidth;
			ySize = Mathf.Max(ySize, info.glyphHeight);

			Debug.Log("SIZE of " + ch + " = " + xSize + "," + ySize);

			if (defaultGlyphWidth < info.glyphWidth)
			{
				defaultGlyphWidth = info.glyphWidth;
			}
		}

		Debug.Log(xSize + "," + ySize);

		return new Vector2(xSize, ySize);
	}

}
}
