/*
 * Concrete Merchant that getInstance builds for type 0; all behavior comes from Merchant.
 */
#region Using References

using log4net;

#endregion

namespace com.torrinex.enets2.transaction.umapi
{
	public class CreditMerchant : Merchant
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CreditMerchant));
		public CreditMerchant()
		{
		}
	}
}
