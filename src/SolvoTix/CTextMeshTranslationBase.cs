/*
 * Shows the text for key through a subclass's SetText and refreshes it whenever CTranslation
 * reports a language change. Awake takes the singleton before OnEnable subscribes, and OnDisable
 * unsubscribes so that disabled objects are not updated.
 */
using UnityEngine;

namespace SolvoTix
{
  public abstract class CTextMeshTranslationBase : MonoBehaviour
  {
    [SerializeField] protected bool capitalize;

    [Space(10)]public string key;

    private CTranslation translation;

    protected CTranslation.ShowModifier showModifier;

    protected virtual void Awake()
    {
      translation = CSingleton<CTranslation>.Instance;
    }

    protected virtual void Start()
    {
      OnLanguageChanged(translation);
    }

    protected virtual void OnEnable()
    {
      translation.OnLanguageChanged += OnLanguageChanged;
      OnLanguageChanged(translation);
    }

    protected virtual void OnDisable()
    {
      translation.OnLanguageChanged -= OnLanguageChanged;
    }

    protected virtual void OnDestroy()
    {
      translation = null;
    }

    protected virtual void OnLanguageChanged(CTranslation trans)
    {
      // Reset first so that a key without a modifier does not keep the previous one;
      // GetTextShowModifier overwrites the value through out for SetText to read.
      showModifier.modifier = CTranslation.TextShowModifier.none;
      showModifier.value = 0;

      string text = trans.GetText(key);

      // A null lookup leaves the displayed text unchanged.
      if (text != null)
      {
        if (trans.GetTextShowModifier(key, out showModifier))
        {
        }

        SetText(text);
      }
    }

    protected abstract void SetText(string text);
  }
}
