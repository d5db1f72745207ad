namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Facilitates setting gender of the user in the ad-request.
    /// </summary>
	public enum Gender {
		/// <summary>
		/// Values are implicit: Unknown is 0, Male 1, Female 2, set by order.
		/// </summary>
		Unknown, Male, Female
	}
}
