namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Native ad template types.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// Custom ad template.
		/// </summary>
		CustomTemplate = 0
	}
}
