/*
 * Declares an exception type whose constructors pass their arguments unchanged to Exception.
 */
using System;

namespace TorleRen.WebCommon.Exceptions
{
	
	public class InvalidLicenseException : Exception
	{
		public InvalidLicenseException() : base() { }
		public InvalidLicenseException( string s) : base( s) { }
		/// <summary>
		/// innerE becomes InnerException, which keeps the underlying cause with this exception.
		/// </summary>
		public InvalidLicenseException( string s, Exception innerE) : base( s, innerE) { }
	}
}
