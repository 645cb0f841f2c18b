namespace SolvoTix
{
  /// <summary>
  /// Platform detection utils.
  /// </summary>
  public class CPlatform
  {
    public enum EPlatform
    {
      None,
      Android,
      Standalone
    }

    public CPlatform()
    {
    }

    public bool Check(EPlatform platform)
    {
      return platform == EPlatform.Android;
    }

    public bool IsAndroid()
    {
      return true;
    }

    public bool IsIos()
    {
      return false;
    }

    public bool IsMobile()
    {
      return IsAndroid() || IsIos();
    }

    public bool IsStandalone()
    {
      return false;
    }

    public bool IsEditor()
    {
      return false;
    }

    /// <returns>Bool - true if is a device running android or iOS and not on editor</returns>
    public bool IsMobileDevice()
    {
      return IsMobile() && !IsEditor();
    }
  }
}
