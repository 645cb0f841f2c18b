// Stand-in for UnityEngine immediate-mode drawing and text measuring (GUI, Font, CharacterInfo, TextGenerator): state only, nothing is drawn.
using System;

namespace UnityEngine
{
	/// <summary>Immediate-mode GUI (OnGUI). Headless: draw calls do nothing.</summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }

		public static void DrawTexture(Rect pPosition, Texture pImage) { }
	}

	/// <summary>The measurements of one glyph.</summary>
	public struct CharacterInfo
	{
		public int glyphWidth { get; set; }
		public int glyphHeight { get; set; }
	}

	/// <summary>
	/// A font. No glyphs are rasterised: every character measures as a fixed-pitch glyph of half the
	/// point size in width and the point size in height, so text measures consistently.
	/// </summary>
	public sealed class Font : Object
	{
		public Font() { }

		public Material material { get; set; }
		public int fontSize { get; set; } = 16;

		public bool HasCharacter(char pC) { return !char.IsControl(pC); }

		public bool GetCharacterInfo(char pCh, out CharacterInfo pInfo, int pSize) { return this.GetCharacterInfo(pCh, out pInfo, pSize, FontStyle.Normal); }

		public bool GetCharacterInfo(char pCh, out CharacterInfo pInfo, int pSize, FontStyle pStyle)
		{
			int tmpSize = pSize > 0 ? pSize : this.fontSize;
			pInfo = new CharacterInfo();
			if (!this.HasCharacter(pCh))
				return false;
			int tmpWidth = char.IsWhiteSpace(pCh) ? 0 : Math.Max(1, tmpSize / 2);
			pInfo.glyphWidth = tmpWidth;
			pInfo.glyphHeight = char.IsWhiteSpace(pCh) ? 0 : tmpSize;
			return true;
		}
	}

	/// <summary>Lays out text with the fixed-pitch measure of the stand-in Font.</summary>
	public sealed class TextGenerator
	{
		public TextGenerator() { }

		public int fontSizeUsedForBestFit { get; internal set; }
		public Rect rectExtents { get; internal set; }

		/// <summary>Records what laying out pText at pFontSize in pWidth gives.</summary>
		internal void Measure(string pText, int pFontSize, float pWidth)
		{
			string tmpText = pText ?? string.Empty;
			this.fontSizeUsedForBestFit = pFontSize;
			float tmpAdvance = Math.Max(1, pFontSize / 2);
			int tmpLines = 0;
			foreach (string tmpLine in tmpText.Split('\n'))
			{
				float tmpLineWidth = tmpLine.Length * tmpAdvance;
				tmpLines += pWidth > 0f ? Math.Max(1, (int)Math.Ceiling(tmpLineWidth / pWidth)) : 1;
			}
			this.rectExtents = new Rect(0f, 0f, pWidth > 0f ? Math.Min(pWidth, tmpText.Length * tmpAdvance) : tmpText.Length * tmpAdvance, tmpLines * pFontSize * 1.15f);
		}
	}
}
