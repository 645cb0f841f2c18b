// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): banner size in density-independent pixels and banner position.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Size of a banner in dp.
	/// </summary>
	public class AdSize
	{
		#region Properties

		public int Width { get; private set; }

		public int Height { get; private set; }

		#endregion

		public AdSize(int pWidth, int pHeight)
		{
			this.Width = pWidth;
			this.Height = pHeight;
		}

		public override string ToString()
		{
			return this.Width + "x" + this.Height;
		}
	}

	/// <summary>
	/// Where a banner sits on the screen.
	/// </summary>
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1,
	}
}
