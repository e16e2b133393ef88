namespace com.torrinex.enets2.transaction.umapi.data
{
	/// <summary>
	/// Base of the txn-req, txn-res, txn-ack and txn-notify messages. It holds the credit and debit
	/// acknowledgement and notification parts as nested types (see CreditAck.cs, DebitAck.cs,
	/// CreditNotify.cs and DebitNotify.cs).
	/// </summary>
	public partial class TxnMsg
	{
	}
}
