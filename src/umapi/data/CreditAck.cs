/*
 * Empty XML-serializable type nested in TxnMsg; with no fields, it serializes as a bare credit-ack
 * element.
 */
#region Using References

using System.Xml.Serialization;
using System.Xml.Schema;

using log4net;

using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.umapi.data;

#endregion

namespace com.torrinex.enets2.transaction.umapi.data
{
	public partial class TxnMsg {
	[XmlRoot("credit-ack")]
	public class CreditAck
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CreditAck));

		public CreditAck()
		{
		}

	} // End of CreditAck
	}
}
