// Stand-in for the vendor's licence server, which the registration form sends its licence
// request to. No licence can be issued here (the server's signing key is not part of the
// product), so every request is refused and no licence response is made.
using TorleRen.WebCommon;

namespace TorleRen.LicenseServer
{
    public class LicenseService
    {
        /// <summary>The server's answer to a registration: always a refusal.</summary>
        public string Register(LicenseRequest request, string registrationKey)
        {
            return string.Format("The licence server refused the registration of {0}: no licence is issued for this key.", request.Product);
        }
    }
}
