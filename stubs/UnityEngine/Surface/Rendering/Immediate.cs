// Stand-in for UnityEngine immediate-mode drawing and text measuring (GUI, GUIContent, Gizmos, Font, CharacterInfo, TextGenerator): state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	/// <summary>What a GUI control shows.</summary>
	public class GUIContent
	{
		public string text { get; set; } = string.Empty;
		public Texture image { get; set; }
		public string tooltip { get; set; } = string.Empty;

		public static GUIContent none { get { return new GUIContent(); } }

		public GUIContent() { }
		public GUIContent(string pText) { this.text = pText; }
		public GUIContent(Texture pImage) { this.image = pImage; }
		public GUIContent(string pText, Texture pImage) { this.text = pText; this.image = pImage; }
		public GUIContent(string pText, string pTooltip) { this.text = pText; this.tooltip = pTooltip; }
		public GUIContent(GUIContent pSource) { this.text = pSource.text; this.image = pSource.image; this.tooltip = pSource.tooltip; }
	}

	/// <summary>Immediate-mode GUI (OnGUI). Headless: draw calls do nothing and buttons are never pressed.</summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;
		public static bool changed { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static string tooltip { get; set; } = string.Empty;

		public static void DrawTexture(Rect pPosition, Texture pImage) { }
		public static void DrawTexture(Rect pPosition, Texture pImage, ScaleMode pScaleMode) { }
		public static void DrawTexture(Rect pPosition, Texture pImage, ScaleMode pScaleMode, bool pAlphaBlend) { }
		public static void DrawTexture(Rect pPosition, Texture pImage, ScaleMode pScaleMode, bool pAlphaBlend, float pImageAspect) { }
		public static void DrawTextureWithTexCoords(Rect pPosition, Texture pImage, Rect pTexCoords) { }
		public static void Label(Rect pPosition, string pText) { }
		public static void Label(Rect pPosition, Texture pImage) { }
		public static void Label(Rect pPosition, GUIContent pContent) { }
		public static void Box(Rect pPosition, string pText) { }
		public static void Box(Rect pPosition, GUIContent pContent) { }
		public static bool Button(Rect pPosition, string pText) { return false; }
		public static bool Button(Rect pPosition, GUIContent pContent) { return false; }
		public static bool Toggle(Rect pPosition, bool pValue, string pText) { return pValue; }
		public static string TextField(Rect pPosition, string pText) { return pText; }
		public static float HorizontalSlider(Rect pPosition, float pValue, float pLeftValue, float pRightValue) { return pValue; }
	}

	/// <summary>Scene-view debug drawing; inert.</summary>
	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void DrawLine(Vector3 pFrom, Vector3 pTo) { }
		public static void DrawRay(Vector3 pFrom, Vector3 pDirection) { }
		public static void DrawRay(Ray pRay) { }
		public static void DrawSphere(Vector3 pCenter, float pRadius) { }
		public static void DrawWireSphere(Vector3 pCenter, float pRadius) { }
		public static void DrawCube(Vector3 pCenter, Vector3 pSize) { }
		public static void DrawWireCube(Vector3 pCenter, Vector3 pSize) { }
		public static void DrawMesh(Mesh pMesh, Vector3 pPosition, Quaternion pRotation, Vector3 pScale) { }
		public static void DrawWireMesh(Mesh pMesh, Vector3 pPosition, Quaternion pRotation, Vector3 pScale) { }
		public static void DrawIcon(Vector3 pCenter, string pName) { }
		public static void DrawIcon(Vector3 pCenter, string pName, bool pAllowScaling) { }
		public static void DrawGUITexture(Rect pScreenRect, Texture pTexture) { }
		public static void DrawFrustum(Vector3 pCenter, float pFov, float pMaxRange, float pMinRange, float pAspect) { }
	}

	/// <summary>The measurements of one glyph.</summary>
	public struct CharacterInfo
	{
		public int index;
		public int size;
		public FontStyle style;
		public int advance { get; set; }
		public int glyphWidth { get; set; }
		public int glyphHeight { get; set; }
		public int bearing { get; set; }
		public int minX { get; set; }
		public int maxX { get; set; }
		public int minY { get; set; }
		public int maxY { get; set; }
	}

	/// <summary>
	/// A font. No glyphs are rasterised: every character measures as a fixed-pitch glyph of half the
	/// point size in width and the point size in height, so text measures consistently.
	/// </summary>
	public sealed class Font : Object
	{
		public Font() { }
		public Font(string pName) { this.name = pName; }

		public Material material { get; set; }
		public string[] fontNames { get; set; } = new string[0];
		public bool dynamic { get { return true; } }
		public int fontSize { get; set; } = 16;
		public int ascent { get { return this.fontSize; } }
		public int lineHeight { get { return (int)Math.Ceiling(this.fontSize * 1.15f); } }
		public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

		public static event Action<Font> textureRebuilt;

		public static Font CreateDynamicFontFromOSFont(string pFontName, int pSize) { Font tmpFont = new Font(pFontName); tmpFont.fontSize = pSize; return tmpFont; }
		public static Font CreateDynamicFontFromOSFont(string[] pFontNames, int pSize) { return CreateDynamicFontFromOSFont(pFontNames != null && pFontNames.Length > 0 ? pFontNames[0] : "Arial", pSize); }
		public static string[] GetOSInstalledFontNames() { return new string[] { "Arial" }; }

		public bool HasCharacter(char pC) { return !char.IsControl(pC); }
		public void RequestCharactersInTexture(string pCharacters) { }
		public void RequestCharactersInTexture(string pCharacters, int pSize) { }
		public void RequestCharactersInTexture(string pCharacters, int pSize, FontStyle pStyle) { }

		public bool GetCharacterInfo(char pCh, out CharacterInfo pInfo) { return this.GetCharacterInfo(pCh, out pInfo, 0, FontStyle.Normal); }
		public bool GetCharacterInfo(char pCh, out CharacterInfo pInfo, int pSize) { return this.GetCharacterInfo(pCh, out pInfo, pSize, FontStyle.Normal); }

		public bool GetCharacterInfo(char pCh, out CharacterInfo pInfo, int pSize, FontStyle pStyle)
		{
			int tmpSize = pSize > 0 ? pSize : this.fontSize;
			pInfo = new CharacterInfo();
			if (!this.HasCharacter(pCh))
				return false;
			int tmpWidth = char.IsWhiteSpace(pCh) ? 0 : Math.Max(1, tmpSize / 2);
			pInfo.index = pCh;
			pInfo.size = tmpSize;
			pInfo.style = pStyle;
			pInfo.glyphWidth = tmpWidth;
			pInfo.glyphHeight = char.IsWhiteSpace(pCh) ? 0 : tmpSize;
			pInfo.minX = 0;
			pInfo.maxX = tmpWidth;
			pInfo.minY = 0;
			pInfo.maxY = pInfo.glyphHeight;
			pInfo.advance = Math.Max(1, tmpSize / 2);
			return true;
		}
	}

	/// <summary>Lays out text with the fixed-pitch measure of the stand-in Font.</summary>
	public sealed class TextGenerator
	{
		public TextGenerator() { }
		public TextGenerator(int pInitialCapacity) { }

		public int characterCount { get; internal set; }
		public int characterCountVisible { get { return this.characterCount; } }
		public int lineCount { get; internal set; }
		public int fontSizeUsedForBestFit { get; internal set; }
		public Rect rectExtents { get; internal set; }

		/// <summary>Records what laying out pText at pFontSize in pWidth gives.</summary>
		internal void Measure(string pText, int pFontSize, float pWidth)
		{
			string tmpText = pText ?? string.Empty;
			this.characterCount = tmpText.Length;
			this.fontSizeUsedForBestFit = pFontSize;
			float tmpAdvance = Math.Max(1, pFontSize / 2);
			int tmpLines = 0;
			foreach (string tmpLine in tmpText.Split('\n'))
			{
				float tmpLineWidth = tmpLine.Length * tmpAdvance;
				tmpLines += pWidth > 0f ? Math.Max(1, (int)Math.Ceiling(tmpLineWidth / pWidth)) : 1;
			}
			this.lineCount = tmpLines;
			this.rectExtents = new Rect(0f, 0f, pWidth > 0f ? Math.Min(pWidth, tmpText.Length * tmpAdvance) : tmpText.Length * tmpAdvance, tmpLines * pFontSize * 1.15f);
		}

		public void Invalidate() { }
	}
}
