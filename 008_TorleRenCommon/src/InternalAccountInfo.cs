/*
 * Holds one mail account's name, address, Outlook account type, type display name, a selected flag
 * and a list of aliases. The constructor copies any given aliases and runs parseAliases, which
 * drops entries without '@' and strips leading 'smtp:' or 'sip:' tags. ToString flattens all of it
 * into one line.
 */
using System;
using System.Collections.Generic;
using O = Microsoft.Office.Interop.Outlook;

namespace TorleRen.Common
	{
	public class InternalAccountInfo
		{
		/// <summary>
		/// Starts empty, so a null aliases argument leaves an empty list rather than null.
		/// </summary>
		private List<string> _AddressAliases = new List<string>();
				
		public List<string> AddressAliases
			{
			get
				{
					return _AddressAliases;
				}
			// Replaces the list as given; parseAliases is not rerun on it.
			set
				{
					_AddressAliases = value;
				}
			}

		public bool IsSelectedAccount
			{
			get
				{
					return _IsSelectedAccount;
				}
			set
				{
					_IsSelectedAccount = value;
				}
			}

		public string AccountName
			{
			get
				{
					return _AccountName;
				}
			}

		public string AccountAddress
			{
			get
				{
					return _AccountAddress;
				}
			}

		public O.OlAccountType AccountType
			{
			get
				{
					return _AccountType;
				}
			}

		public string AccountTypeDisplayName
			{
			get
				{
					return _AccountTypeDisplayName;
				}
			}

		public double STDFilter
			{
			get
				{
					return 2.0;
				}
			}

		private string _AccountName;
		private string _AccountAddress;
		private O.OlAccountType _AccountType;
		private string _AccountTypeDisplayName;
		private bool _IsSelectedAccount;

		public InternalAccountInfo(string accountName, string accountAddress, O.OlAccountType accountType, string accountTypeDisplayName, string[] addressAliases)
			{
			_AccountName = accountName;
			_AccountAddress = accountAddress;
			_AccountType = accountType;
			_AccountTypeDisplayName = accountTypeDisplayName;

			if (addressAliases != null)
				{
				foreach (string alias in addressAliases)//Sometimes the SMTPAddress isn't populated in the ExchangeUser object (for example, when migrating mailbox from Exchange 2003 to Exchange 2013 via BES)
					_AddressAliases.Add(alias);

				parseAliases();//Split duplicate/unnecessary aliases
				}
			}


		public override string ToString()
			{
			string strAliases = string.Empty;

			// Each alias is followed by ';', so aliases a@x and b@y print as 'a@x;b@y;'.
			foreach (string alias in _AddressAliases)
				strAliases += alias + ";";

			return string.Format("Account Type: {0} Display Name: {1} Address: {2} User Name: {3} Is Selected: {4} Aliases: {5}"
				, _AccountType.ToString()
				, _AccountTypeDisplayName
				, _AccountAddress
				, _AccountName
				, _IsSelectedAccount.ToString()
				, strAliases);
			}

		/// <summary>
		/// Cleans _AddressAliases in place: it first drops entries lacking '@', then strips a
		/// leading tag from the rest.
		/// </summary>
		public void parseAliases()
			{
			List<string> addressToRemove = new List<string>();
			foreach (string addr in _AddressAliases)
				{
				// A null entry ends the method at once, before anything is removed or stripped.
				if (addr == null)
					return;

				if (!addr.Contains("@"))
					addressToRemove.Add(addr);
				}

			// Removal waits until the scan ends because a List cannot change while it is
			// enumerated; each collected entry removes one occurrence, so repeated bad entries all
			// go.
			foreach (string remAddr in addressToRemove)
				_AddressAliases.Remove(remAddr);

			for (int i = 0; i < _AddressAliases.Count; i++)//Strip out SMTP: and SIP: tags
				{
				if (_AddressAliases[i].ToLower().Contains("smtp:"))
					_AddressAliases[i] = _AddressAliases[i].Remove(0, 5);

				if (_AddressAliases[i].ToLower().Contains("sip:"))
					_AddressAliases[i] = _AddressAliases[i].Remove(0, 4);
				}
			}

		} //End of class InternalAccountInfo

	}
