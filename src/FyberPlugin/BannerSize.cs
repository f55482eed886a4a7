namespace FyberPlugin
{
    /// <summary>
    /// A banner's width and height, in that order.
    /// </summary>
    public class BannerSize
    {
        public BannerSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

		/// <summary>
		/// Gets the width.
		/// </summary>
		public int Width {get;}

		/// <summary>
		/// Gets the height.
		/// </summary>
		public int Height {get;}
    }
}
