namespace FyberPlugin
{
	/// <summary>
	/// Available banner sizes for Facebook network. As some of the sizes might be deprecated, please refer to official docs frequently.
	/// These are just convenience classes.
	/// If you need 300x250 pixels, don't count on this class, instead use an instance of BannerSize(300, 250).
	/// </summary>
    public class FacebookNetworkBannerSizes
    {
		/// <summary>
		/// Every preset in this class carries this network name.
		/// </summary>
		const string NETWORK_NAME = "FacebookAudienceNetwork";

		/// <summary>
		/// Both banner presets use -1 as their width, unlike the 300x250 rectangle.
		/// </summary>
		public static readonly NetworkBannerSize BANNER_50 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(-1, 50));
		public static readonly NetworkBannerSize BANNER_90 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(-1, 90));
		public static readonly NetworkBannerSize RECTANGLE_HEIGHT_250 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(300, 250));
    }
}
