namespace FyberPlugin
{
    /// <summary>
	/// Available banner sizes for InMobi network. As some of the sizes might be deprecated, please refer to official docs frequently.
	/// These are just convenience classes.
	/// If you need 300x250 pixels, don't count on this class, instead use an instance of BannerSize(300, 250).
	/// </summary>
    public class InMobiNetworkBannerSizes
    {
		/// <summary>
		/// Every preset shares this network name. Each pairs it with a fixed width and height in
		/// that order.
		/// </summary>
		const string NETWORK_NAME = "Inmobi";

		/// <summary>
		/// For example, BANNER_168_28 is 168 wide and 28 high. The list runs from small strips up
		/// to full-screen sizes such as 1280x800.
		/// </summary>
		public static readonly NetworkBannerSize BANNER_168_28 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(168, 28));
		public static readonly NetworkBannerSize BANNER_216_36 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(216, 36));
		public static readonly NetworkBannerSize BANNER_300_50 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(300, 50));
		public static readonly NetworkBannerSize BANNER_320_48 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(320, 48));
		public static readonly NetworkBannerSize BANNER_320_50 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(320, 50));
		public static readonly NetworkBannerSize BANNER_300_250 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(300, 250));
		public static readonly NetworkBannerSize BANNER_120_600 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(120, 600));
		public static readonly NetworkBannerSize BANNER_468_60 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(468, 60));
		public static readonly NetworkBannerSize BANNER_728_90 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(728, 90));
		public static readonly NetworkBannerSize BANNER_1024_768 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(1024, 768));
		public static readonly NetworkBannerSize BANNER_320_480 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(320, 480));
		public static readonly NetworkBannerSize BANNER_1280_800 = new NetworkBannerSize(NETWORK_NAME, new BannerSize(1280, 800));
    }
}
