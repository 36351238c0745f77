namespace TorleRen.Common
{
    using System.Collections;

    /// <summary>
    /// Container for holding all the recipients. Allows to quickly find an 
    /// </summary>
    public class RecipientsContainer
    {
        /// <summary>
        /// Recipients by Address
        /// </summary>
        private Hashtable _RecipientsByAddress = new Hashtable();

        /// <summary>
        /// Recipients by Id
        /// </summary>
        private Hashtable _RecipientsById = new Hashtable();

        /// <summary>
        /// Gets RecipientsByAddress
        /// </summary>
        public Hashtable RecipientsByAddress
        {
            get { return this._RecipientsByAddress; }
        }

        /// <summary>
        /// Gets RecipientsById
        /// </summary>
        public Hashtable RecipientsById
        {
            get { return this._RecipientsById; }
        }
    }
}
