// Stand-in for Google Mobile Ads (GoogleMobileAds.Api 3.x): an ad request, built by AdRequest.Builder.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A request for one ad. The stand-in ad service serves every request, so it carries no targeting.
	/// </summary>
	public class AdRequest
	{
		#region Builder

		/// <summary>
		/// Builds an <see cref="AdRequest"/>.
		/// </summary>
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}

		#endregion

		private AdRequest()
		{
		}
	}
}
