/*
 * Puts translated text into the sibling UI Text component, which is fetched once and then cached.
 */
using UnityEngine.UI;

namespace SolvoTix
{
  public class CTextTranslation : CTextMeshTranslationBase
  {
    private Text _textComponent;

    protected Text textComponent
    {
      get
      {
        if (_textComponent == null)
        {
          _textComponent = GetComponent<Text>();
        }

        return _textComponent;
      }
    }

    protected override void SetText(string text)
    {
      if (text == null) return;
      
      // ToUpper without arguments follows the current culture.
      textComponent.text = capitalize ? text.ToUpper() : text;    
    }
  }
}
