/*
 * Concrete Merchant that getInstance builds for type 1; it adds nothing, so every message, query
 * and payment method comes from Merchant.
 */
#region Using References

using log4net;
using System.Xml.Serialization;
using System.Xml.Schema;

using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;

#endregion

namespace com.torrinex.enets2.transaction.umapi
{
	public class DebitMerchant : Merchant
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(DebitMerchant));
		public DebitMerchant()
		{
		}
	}
}
