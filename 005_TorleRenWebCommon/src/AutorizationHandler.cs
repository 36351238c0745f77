/*
 * An ASP.NET HTTP handler whose ProcessRequest does nothing, so it writes no response content.
 */
using System.Web;

namespace TorleRen.WebCommon
{
    public class AutorizationHandler : IHttpHandler
    {
        #region IHttpHandler Members

        public bool IsReusable
        {
            // Returning false keeps ASP.NET from reusing one instance across requests.
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
        }

        #endregion
    }
}
