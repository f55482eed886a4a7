namespace FyberPlugin
{
    /// <summary>
    /// A banner size for one ad network, named by the network.
    /// </summary>
    public class NetworkBannerSize
    {
        public NetworkBannerSize(string networkName, BannerSize bannerSize)
        {
            NetworkName = networkName;
            BannerSize = bannerSize;
        }

		/// <summary>
		/// Gets the network's name.
		/// </summary>
		public string NetworkName {get;}

		/// <summary>
		/// Gets the banner size.
		/// </summary>
		public BannerSize BannerSize {get;}
    }
}
