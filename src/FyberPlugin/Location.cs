namespace FyberPlugin
{
    /// <summary>
    /// Holder for a coordinate pair. Both values stay 0 until set.
    /// </summary>
    public class Location
    {
        public Location()
        {
        }

		/// <summary>
		/// Gets or sets the longtitude.
		/// </summary>
		public double Long {get;set;}

		/// <summary>
		/// Gets or sets the latitude.
		/// </summary>
		public double Lat {get;set;}
		
    }
}
