/*
 * Holds a contact's full name, mail address and department as settable strings that start empty,
 * though the constructor stores whatever it is given, including null.
 */
namespace TorleRen.Common
{
    public class InternalContact
    {
        private string _fullName = string.Empty;
        private string _department = string.Empty;
        private string _mailAddress = string.Empty;

        public string FullName { get { return _fullName; } set { _fullName = value; } }
        public string MailAddress { get { return _mailAddress; } set { _mailAddress = value; } }
        public string Department { get { return _department; } set { _department = value; } }

        public InternalContact(string fullName,string mailAddress,string department)
        {
            _fullName = fullName;
            _mailAddress = mailAddress;
            _department = department;
        }
    }
}
