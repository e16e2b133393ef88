/*
 * Builds, sends and reads the merchant's payment messages. getInstance records the config
 * directory in a static field and picks a concrete subclass by type code; the instance methods
 * then read key paths, the PGP switch and URLs from NETSConfig on each call. Outgoing requests and
 * acks are serialized to XML, optionally signed and encrypted with PGP, then Base64-encoded;
 * incoming responses and notifications go through the same steps in reverse. doPayment chains
 * formPayReq, an HTTP post of the result under "message", and unpackResponse. A key password set
 * on the instance takes precedence over the configured one in every PGP step.
 */
#region Using References

using System;
using System.Collections;

using log4net;

using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;
using System.Xml.Serialization;

#endregion

namespace com.torrinex.enets2.transaction.umapi
{
	public abstract class Merchant
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(Merchant));

		/// <summary>
		/// Type codes for getInstance; its switch matches the literals 0 and 1, so these values
		/// must stay in step with it.
		/// </summary>
		public static int MERCHANT_TYPE_CREDIT = 0;
		public static int MERCHANT_TYPE_DEBIT = 1;

		/// <summary>
		/// Shared by every instance and set only by the two-argument getInstance, which makes it
		/// end with a backslash; it stays null if only the one-argument overload is used.
		/// </summary>
		public static String NETSConfigDirectoryS = null;

		protected Merchant()
		{
		}

		/// <summary>
		/// Normalizes the directory before delegating: C:\nets becomes C:\nets\ while C:\nets\ is
		/// kept as is. A null path has already been stored when EndsWith throws on it.
		/// </summary>
		public static Merchant getInstance(int type, String configDirectoryPathS)
		{
			NETSConfigDirectoryS = configDirectoryPathS;
			if(!configDirectoryPathS.EndsWith("\\"))
			{
				NETSConfigDirectoryS = NETSConfigDirectoryS + "\\";
			}

			return getInstance(type);
		}

		/// <summary>
		/// Initialises logging on every call, then returns a CreditMerchant for 0, a DebitMerchant
		/// for 1 and null for any other type. Any exception is logged as a warning and also yields
		/// null, so callers must check the result.
		/// </summary>
		public static Merchant getInstance(int type)
		{
			try
			{
				com.torrinex.enets2.transaction.umapi.logging.Logger.init();
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("Merchant: Entry");
				}
				Merchant LMerchant = null;

				switch(type)
				{
					case 0:
						LMerchant = new CreditMerchant();
						break;
					case 1:
						LMerchant = new DebitMerchant();
						break;
				}

				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("Merchant: Exit");
				}
				return LMerchant;
			}
			catch(Exception e)
			{
				gLogL.Warn(e.Message);
				return null;
			}
		}

		#region Message Formation & Handling Methods
		/// <summary>
		/// Serializes the request to XML and, when usePGP is "true" in any letter case, signs it
		/// with the merchant private key and encrypts it for the NETS public key. The text is then
		/// UTF-8 encoded and Base64 encoded, so the result is Base64 whether or not PGP ran.
		/// </summary>
		public String formPayReq(TxnReq req)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("formPayReq: Entry");
			}

			String resultS = "";
			String passwordS = NETSConfig.get("merchKeyPass");
			// Lower-cased so TRUE or True also enables PGP below; any other value skips PGP.
			String usePGPS = NETSConfig.get("usePGP").ToLower();
			String netsPublicKeyS = NETSConfig.get("netsPubKey");
			String merchPrivateKeyS = NETSConfig.get("merchPrivKey");

			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("netsPubKeyS: " + netsPublicKeyS);
			}

			try
			{
				resultS = XMLUtil.serialize(req);
				// The masked text is a separate copy used only for the debug log; resultS keeps
				// the unmasked XML that is actually sent.
				String proResultS = XMLUtil.maskElements(resultS, "cvv", "*", 0, 3);
				proResultS = XMLUtil.maskElements(proResultS, "pan", "*", 4, 12);
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("resultS: " + proResultS);
				}
			}
			catch(Exception e)
			{
				if(resultS == null) gLogL.Warn("Empty result");
				gLogL.Warn(e.Message);
				// Serialization failures are logged and rethrown, so no partly built message is
				// returned.
				throw;
			}

			if(usePGPS.Equals("true"))
			{
				gLogL.Info("using openPGP");
				try
				{
					// A password set through setKeyPassword overrides merchKeyPass from the
					// config.
					if(keyPasswordS == null)
						resultS = PGPHelper.signAndEncrypt(resultS, merchPrivateKeyS, passwordS, netsPublicKeyS);
					else
						resultS = PGPHelper.signAndEncrypt(resultS, merchPrivateKeyS, keyPasswordS, netsPublicKeyS);
				}
				catch(Exception e)
				{
					if(resultS == null) gLogL.Warn("Empty result");
					gLogL.Warn(e.Message);
					throw;
				}

			}
			else
			{
				gLogL.Info("not using openPGP");
			}

			// The UTF-8 bytes of the plain or PGP text are Base64 encoded; unpackResponse and
			// unpackNotification undo this step first.
			resultS = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(resultS));

			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("result length: " + resultS.Length);
				gLogL.Debug("formPayReq: Exit");
			}
			return resultS;
		}

		/// <summary>
		/// Same pipeline as formPayReq but for an acknowledgement and without masking: both the
		/// full XML and the final Base64 text go to the debug log.
		/// </summary>
		public String formAck(TxnAck ack)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("formAck: Entry");
			}

			String resultS = "";
			String passwordS = NETSConfig.get("merchKeyPass");
			String usePGPS = NETSConfig.get("usePGP").ToLower();
			String netsPublicKeyS = NETSConfig.get("netsPubKey");
			String merchPrivateKeyS = NETSConfig.get("merchPrivKey");

			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("configPubKeyS: " + netsPublicKeyS);
			}

			try
			{
				resultS = XMLUtil.serialize(ack);
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("result:" + resultS);
				}
			}
			catch(Exception e)
			{
				if(resultS == null) gLogL.Warn("Empty result");
				gLogL.Warn(e.Message);
				throw;
			}

			if(usePGPS.Equals("true"))
			{
				gLogL.Info("using openPGP");
				try
				{
					if(keyPasswordS == null)
						resultS = PGPHelper.signAndEncrypt(resultS, merchPrivateKeyS, passwordS, netsPublicKeyS);
					else
						resultS = PGPHelper.signAndEncrypt(resultS, merchPrivateKeyS, keyPasswordS, netsPublicKeyS);
				}
				catch(Exception e)
				{
					if(resultS == null) gLogL.Warn("Empty result");
					gLogL.Warn(e.Message);
					throw;
				}
			}
			else
			{
				gLogL.Info("not using openPGP");
			}

			resultS = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(resultS));
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("result: " + resultS);
				gLogL.Debug("formAck: Exit");
			}
			return resultS;
		}

		/// <summary>
		/// Posts nets_txn_ref to queryURL, using HTTPS when the URL starts with "https" and HTTP
		/// otherwise, and returns the raw reply without decoding it. A null or blank reference
		/// throws before anything is sent; transport errors are logged and swallowed, so an empty
		/// string means either no reply or a failed call.
		/// </summary>
		public String queryTxnStatus(String netsTxnRefS)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("queryTxnStatus: Entry");
			}

			if(netsTxnRefS == null || netsTxnRefS.Trim().Equals(String.Empty))
				throw new Exception("netsTxnRefS cannot be empty or null");
			
			Hashtable ht = new Hashtable();
			ht.Add("nets_txn_ref", netsTxnRefS);

			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("netsTxnRef: " + netsTxnRefS);
			}

			String queryUrlS = NETSConfig.get("queryURL");
			String resultS = "";
			try
			{
				if(queryUrlS.StartsWith("https")) resultS = HttpClient.sendAndReceive
					(HttpClient.HTTPS_PROTOCOL, queryUrlS, ht);
				else resultS = HttpClient.sendAndReceive
					(HttpClient.HTTP_PROTOCOL, queryUrlS, ht);
			}
			catch(Exception e)
			{
				
				gLogL.Warn(e.Message);
			}
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("result: " + resultS);
				gLogL.Debug("queryTxnStatus: Exit");
			}
			return resultS;
		}

		/// <summary>
		/// Same status query keyed by merchant id and merchant transaction reference; both must be
		/// non-blank or it throws before sending.
		/// </summary>
		public String queryTxnStatus(String midS, String merchTxnRefS)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("queryTxnStatus: Entry");
			}

			if(midS == null || midS.Trim().Equals(String.Empty))
				throw new Exception("midS cannot be empty or null");
			if(merchTxnRefS == null || merchTxnRefS.Trim().Equals(String.Empty))
				throw new Exception("merchTxnRefS cannot be empty or null");
			Hashtable ht = new Hashtable();
			ht.Add("mid", midS);
			ht.Add("merch_txn_ref", merchTxnRefS);

			String resultS = "";

			String queryUrlS = NETSConfig.get("queryURL");
            try
			{
				if(queryUrlS.StartsWith("https")) resultS = HttpClient.sendAndReceive
					(HttpClient.HTTPS_PROTOCOL, queryUrlS, ht);
				else resultS = HttpClient.sendAndReceive
					(HttpClient.HTTP_PROTOCOL, queryUrlS, ht);
			}
			catch(Exception e)
			{
				gLogL.Warn(e.Message);
			}
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("result: " + resultS);
				gLogL.Debug("queryTxnStatus: Exit");
			}
			return resultS;
		}

		/// <summary>
		/// Runs formPayReq, posts its Base64 text as the message field to payURL, and unpacks a
		/// non-empty reply into TxnRes. An empty reply and any failure inside the try, including
		/// errors rethrown by formPayReq, all return null, so the return value cannot tell these
		/// cases apart.
		/// </summary>
		public TxnRes doPayment(TxnReq req)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("doPayment: Entry");
			}

			// This check sits outside the try, so a null request throws to the caller instead of
			// returning null.
			if(req == null) throw new Exception("request must be null");
			TxnRes res = null;

			try
			{
				String message = formPayReq(req);
				
				Hashtable ht = new Hashtable();
				ht.Add("message", message);

				String responseS = "";
				
				String urlS = NETSConfig.get("payURL");
				if (urlS.StartsWith("https"))
					responseS = HttpClient.sendAndReceive
						(HttpClient.HTTPS_PROTOCOL, urlS, ht);
				else
					responseS = HttpClient.sendAndReceive
						(HttpClient.HTTP_PROTOCOL, urlS, ht);
				
				if(responseS != null && !responseS.Equals(""))
					res = unpackResponse(responseS);

				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("doPayment: Exit");
				}
				return res;
			}
			catch(Exception e)
			{
				gLogL.Warn(e.Message);
				return null;
			}

		}

		/// <summary>
		/// Reverses formPayReq's encoding: Base64-decodes, reads the bytes as UTF-8, decrypts and
		/// verifies with PGP when usePGP is true, then deserializes the XML into TxnRes. Blank
		/// input throws; bad Base64, a failed PGP step or invalid XML is logged and returns null.
		/// </summary>
		public TxnRes unpackResponse(string response)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("unpackResponse: Entry");
			}
			if(response == null || response.Trim().Equals(String.Empty))
				throw new Exception("unpack response cannot be null or empty");
			try
			{
				byte[] content = Convert.FromBase64String(response);
				String passwordS = NETSConfig.get("merchKeyPass");
				String usePGPS = NETSConfig.get("usePGP").ToLower();
				String netsPublicKeyS = NETSConfig.get("netsPubKey");
				String merchPrivateKeyS = NETSConfig.get("merchPrivKey");
				String s = System.Text.Encoding.UTF8.GetString(content);

				if(usePGPS.Equals("true"))
				{
					gLogL.Info("using openPGP");
					if(keyPasswordS == null)
						s = PGPHelper.decryptAndVerify(s, merchPrivateKeyS, passwordS, netsPublicKeyS);
					else
						s = PGPHelper.decryptAndVerify(s, merchPrivateKeyS, keyPasswordS, netsPublicKeyS);
				}
				else
				{
					gLogL.Info("not using openPGP");
				}
				TxnRes result = (TxnRes)XMLUtil.deserialize(s, typeof(TxnRes));
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("unpackResponse: Exit");
				}
				return result;
			}
			catch(Exception e)
			{
				gLogL.Warn(e.Message);
				return null;
			}
			
		}

		/// <summary>
		/// Same decoding chain as unpackResponse, producing a TxnNotify; blank input throws and
		/// later failures return null.
		/// </summary>
		public TxnNotify unpackNotification(String notification)
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("unpackNotification: Entry");
			}
			if(notification == null || notification.Trim().Equals(String.Empty))
				throw new Exception("notification cannot be empty or null");
			try
			{
				byte[] content = Convert.FromBase64String(notification);
				String passwordS = NETSConfig.get("merchKeyPass");
				String usePGPS = NETSConfig.get("usePGP").ToLower();
				String netsPublicKeyS = NETSConfig.get("netsPubKey");
				String merchPrivateKeyS = NETSConfig.get("merchPrivKey");
				String s = System.Text.Encoding.UTF8.GetString(content);
				if(usePGPS.Equals("true"))
				{
					gLogL.Info("using openPGP");
					if(keyPasswordS == null)
						s = PGPHelper.decryptAndVerify(s, merchPrivateKeyS, passwordS, netsPublicKeyS);
					else
						s = PGPHelper.decryptAndVerify(s, merchPrivateKeyS, keyPasswordS, netsPublicKeyS);
				}
				else
				{
					gLogL.Info("not using openPGP");
				}
				TxnNotify result = (TxnNotify)XMLUtil.deserialize(s, typeof(TxnNotify));
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("unpackNotification: Exit");
				}
				return result;
			}
			catch(Exception e)
			{
				gLogL.Warn(e.Message);
				return null;
			}
		}
		#endregion

		#region Properties
		public string getKeyPassword()
		{
			return keyPasswordS;
		}

		/// <summary>
		/// Rejects null or whitespace-only passwords, so once an override is set it cannot be
		/// cleared back to the config password.
		/// </summary>
		public void setKeyPassword(String keyPassword)
		{
			if(keyPassword == null || keyPassword.Trim().Equals(String.Empty))
				throw new Exception("keyPassword cannot be null");
			keyPasswordS = keyPassword;
		}
		#endregion

		/// <summary>
		/// Per-instance override for the key password; while null, every PGP call uses merchKeyPass
		/// from the config.
		/// </summary>
		private String keyPasswordS = null;
	}
}
