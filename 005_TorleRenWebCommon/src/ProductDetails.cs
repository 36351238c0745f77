/*
 * A mutable holder that pairs a product name with its latest version string.
 */
namespace TorleRen.WebCommon
{
    public class ProductDetails
    {
        private string _Name;
        private string _LatestVersion;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string LatestVersion
        {
            get { return _LatestVersion; }
            set { _LatestVersion = value; }
        }

        /// <summary>
        /// Both fields stay null until the properties are set.
        /// </summary>
        public ProductDetails()
        {
        }

        /// <summary>
        /// The version argument becomes LatestVersion.
        /// </summary>
        public ProductDetails(string name, string version)
        {
            _Name = name;
            _LatestVersion = version;
        }
    }
}
