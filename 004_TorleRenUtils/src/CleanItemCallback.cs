using System.Linq;

namespace TorleRen.Utils
{
	/// <summary>
	/// Holds the id and store id of one mail item together with the delegate invoked to clean it.
	/// </summary>
	public class CleanItemCallback
	{
		#region Class members

		/// <summary>
		/// Both ids start out empty, but the constructor overwrites them with whatever it is given,
		/// null included.
		/// </summary>
		string _MailItemId = string.Empty;
		string _MailItemStoreId = string.Empty;
		/// <summary>
		/// Represent a callback function that need get CleanItemDel, this mechnisim is used to clean item from MainApp or from Outlook context menu asyncronous
		/// </summary>
		private CleanItemDel _CleanItemCallback;

		#endregion

		#region Class properties

		/// <summary>
		/// Gets/Sets MailItemId
		/// </summary>
		public string MailItemId
		{
			set
			{
				_MailItemId = value;
			}
			get
			{
				return _MailItemId;
			}
		}

		/// <summary>
		/// Gets/Sets MailItemStoreId
		/// </summary>
		public string MailItemStoreId
		{
			set
			{
				_MailItemStoreId = value;
			}
			get
			{
				return _MailItemStoreId;
			}
		}
		#endregion

		#region Class methods
		/// <summary>
		/// Default c'tor
		/// </summary>
		/// <param name="mailItemId"></param>
		/// <param name="mailItemStoreId"></param>
		/// <param name="cleanItemCallback"></param>
		public CleanItemCallback(string mailItemId, string mailItemStoreId, CleanItemDel cleanItemCallback)
		{
			_MailItemId = mailItemId;
			_MailItemStoreId = mailItemStoreId;
			// The delegate is stored without a null check, so callers must check
			// CleanItemFuncCallback before invoking it.
			_CleanItemCallback = cleanItemCallback;
		}


		/// <summary>
		/// Gets/sets the CleanItemDelegate delegate
		/// </summary>
		public CleanItemDel CleanItemFuncCallback
		{
			get
			{
				return _CleanItemCallback;
			}

			set
			{
				_CleanItemCallback = value;
			}
		}

		#endregion
	}
}
