// Pays and then queries through the library: Example.exe CONFIG_DIR MERCHANT_TXN_REF AMOUNT

using System;

using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.umapi.data;

namespace Example
{
	public class Program
	{
		public static int Main(String[] args)
		{
			// args[0] to args[2] are read without checking args.Length, so a run with fewer than
			// three arguments throws IndexOutOfRangeException before anything is sent.
			Merchant merchant = Merchant.getInstance(Merchant.MERCHANT_TYPE_CREDIT, args[0]);
			TxnReq req = new TxnReq();
			req.setCreditTxnReq(new CreditTxnReq());
			req.setMerchantTxnRef(args[1]);
			req.setTxnAmount(args[2]);

			TxnRes res = merchant.doPayment(req);
			// doPayment gives null when nothing answers at payURL, as the gateway tests check, and
			// that case ends with exit code 1.
			if(res == null)
			{
				Console.WriteLine("no response came");
				return 1;
			}
			Console.WriteLine("merchant-txn-ref: " + res.getMerchantTxnRef());
			Console.WriteLine("nets-txn-ref: " + res.getNetsTxnRef());
			Console.WriteLine("status: " + res.getNetsTxnStatus());
			Console.WriteLine("message: " + res.getNetsTxnMsg());

			String queryS = merchant.queryTxnStatus(res.getNetsTxnRef());
			// queryTxnStatus gives an empty string for a transaction the gateway doesn't know, so
			// that case is printed as no response instead of being unpacked.
			TxnRes queried = queryS.Equals("") ? null : merchant.unpackResponse(queryS);
			Console.WriteLine("queried status: " + (queried == null ? "no response came" : queried.getNetsTxnStatus()));
			return 0;
		}
	}
}
