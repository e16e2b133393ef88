// Stand-in for the payment gateway that Merchant posts to, which can't be had here. Written from
// what Merchant sends and reads: it answers a payment request with a txn-res that says the payment
// was not made (it never answers paid), keeps each answer, and gives a kept answer back to a query.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;

namespace Gateway
{
	public class GatewayStub
	{
		private HttpListener listener = new HttpListener();
		private List<TxnRes> answersL = new List<TxnRes>();
		private int nTxn = 0;
		private String secretKeyFileS = null;
		private String passphraseS = null;
		private String merchantPublicKeyFileS = null;

		/// <summary>Listens on the port, for any host, so that it also answers requests sent to it as a proxy.</summary>
		public GatewayStub(int port)
		{
			listener.Prefixes.Add("http://+:" + port + "/");
		}

		/// <summary>With the gateway's PGP keys, messages are decrypted and verified, and answers signed and encrypted.</summary>
		public GatewayStub(int port, String secretKeyFile, String passphrase, String merchantPublicKeyFile) : this(port)
		{
			secretKeyFileS = secretKeyFile;
			passphraseS = passphrase;
			merchantPublicKeyFileS = merchantPublicKeyFile;
		}

		public void start()
		{
			listener.Start();
			Thread thread = new Thread(serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void stop()
		{
			listener.Close();
		}

		private void serve()
		{
			while(true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch(Exception)
				{
					return;
				}
				try
				{
					answer(context);
				}
				catch(Exception e)
				{
					reply(context.Response, 400, e.Message);
				}
			}
		}

		private void answer(HttpListenerContext context)
		{
			String bodyS = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			NameValueCollection form = HttpUtility.ParseQueryString(bodyS);
			TxnRes res;
			if(form["message"] != null)
				res = pay(form["message"]);
			else
				res = find(form["nets_txn_ref"], form["mid"], form["merch_txn_ref"]);
			if(res == null)
				reply(context.Response, 404, "unknown transaction");
			else
				reply(context.Response, 200, encode(res));
		}

		private TxnRes pay(String messageS)
		{
			String xmlS = Encoding.UTF8.GetString(Convert.FromBase64String(messageS));
			if(secretKeyFileS != null)
				xmlS = PGPHelper.decryptAndVerify(xmlS, secretKeyFileS, passphraseS, merchantPublicKeyFileS);
			TxnReq req = (TxnReq)XMLUtil.deserialize(xmlS, typeof(TxnReq));
			TxnRes res = new TxnRes();
			res.setMerchantTxnRef(req.getMerchantTxnRef());
			res.setNetsMid(req.getNetsMid());
			res.setTid(req.getTid());
			res.setPaymentMode(req.getPaymentMode());
			lock(answersL)
			{
				res.setNetsTxnRef(DateTime.Now.ToString("yyyyMMddHHmmss") + (++nTxn).ToString("D6"));
				res.setNetsTxnDtm(DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff"));
				res.setNetsTxnStatus("1");
				res.setNetsTxnMsg("Payment not made: this is a gateway stand-in");
				answersL.Add(res);
			}
			return res;
		}

		private TxnRes find(String netsTxnRefS, String midS, String merchTxnRefS)
		{
			lock(answersL)
			{
				return answersL.Find(res => netsTxnRefS != null ? netsTxnRefS == res.getNetsTxnRef()
					: midS == res.getNetsMid() && merchTxnRefS == res.getMerchantTxnRef());
			}
		}

		private String encode(TxnRes res)
		{
			String xmlS = XMLUtil.serialize(res);
			if(secretKeyFileS != null)
				xmlS = PGPHelper.signAndEncrypt(xmlS, secretKeyFileS, passphraseS, merchantPublicKeyFileS);
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlS));
		}

		private static void reply(HttpListenerResponse response, int statusI, String bodyS)
		{
			byte[] body = Encoding.UTF8.GetBytes(bodyS);
			response.StatusCode = statusI;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		public static void Main(String[] args)
		{
			int port = Int32.Parse(args[0]);
			new GatewayStub(port).start();
			Console.WriteLine("gateway stand-in listening on port " + port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
