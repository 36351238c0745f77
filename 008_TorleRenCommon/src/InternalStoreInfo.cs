namespace TorleRen.Common
{
    using System;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Describes one mail store. Id, name, path and type are fixed at construction; only the
    /// selection and default-store flags can change.
    /// </summary>
    public class InternalStoreInfo
    {
        #region Members

        /// <summary>
        /// Store Display Name
        /// </summary>
        private string _Displayname = string.Empty;

        /// <summary>
        /// Store Id
        /// </summary>
        private string _StoreId = string.Empty;

        /// <summary>
        /// File path for offline store
        /// </summary>
        private string _FilePath = string.Empty;

        /// <summary>
        /// Store Type
        /// </summary>
        private OlExchangeStoreType _StoreType = OlExchangeStoreType.olNotExchange;

        /// <summary>
        /// Indicates whether the Store is the user's selection
        /// </summary>
        private bool _IsSelected;

        /// <summary>
        /// Indicates whether the Store is Outlook Default Store
        /// </summary>
        private bool _IsOutookDefaultStore;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InternalStoreInfo class
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="displayName"></param>
        /// <param name="filePath"></param>
        /// <param name="storeType"></param>
        public InternalStoreInfo(string storeId, string displayName, string filePath, OlExchangeStoreType storeType)
        {
            this._Displayname = displayName;
            this._StoreId = storeId;
            this._FilePath = filePath;
            this._StoreType = storeType;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Indicates whether the Store is Outlook Default Store
        /// </summary>
        public bool IsOutookDefaultStore
        {
            get { return this._IsOutookDefaultStore; }
            set { this._IsOutookDefaultStore = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Indicates whether the Store is the user's selection
        /// </summary>
        public bool IsSelected
        {
            get { return this._IsSelected; }
            set { this._IsSelected = value; }
        }

        /// <summary>
        /// Gets Store Type
        /// </summary>
        public OlExchangeStoreType StoreType
        {
            get { return this._StoreType; }
        }

        /// <summary>
        /// Gets File path for offline store
        /// </summary>
        public string FilePath
        {
            get { return this._FilePath; }
        }

        /// <summary>
        /// Gets Store Display Name
        /// </summary>
        public string Displayname
        {
            get { return this._Displayname; }
        }

        /// <summary>
        /// Gets Store Id
        /// </summary>
        public string StoreId
        {
            get { return this._StoreId; }
        }

        public override string ToString()
        {
            // Single-line summary of every field except StoreId, in a fixed order.
            return string.Format("Store Type: {0} Display Name: {1} FilePath: {2} IsOutookDefaultStore: {3} Is Selected: {4}",
                this.StoreType.ToString(),
                this.Displayname,
                this.FilePath,
                this.IsOutookDefaultStore.ToString(),
                this.IsSelected.ToString());
        }
        #endregion
    }
}
