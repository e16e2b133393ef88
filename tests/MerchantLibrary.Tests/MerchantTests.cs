/*
 * Checks Merchant and its helpers without a gateway. The tests cover settings validation in
 * NETSConfig, base64 request and acknowledgement XML, and reading base64 responses and
 * notifications. They also cover Encryptor's key file and its use for config passwords, the log
 * output, and XMLUtil.maskElements. Each test loads its settings through TestConfig before
 * asserting, since NETSConfig is reached only through static calls. CreditRequest also builds the
 * requests that GatewayTests posts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;

namespace MerchantLibrary.Tests
{
	public class MerchantTests
	{
		/// <summary>
		/// Card number, CVV, mid 880000001 and payment mode CC are fixed; GatewayTests expects that
		/// mid back in the answer and queries by it.
		/// </summary>
		public static TxnReq CreditRequest(string merchantTxnRefS, string amountS)
		{
			CreditTxnReq credit = new CreditTxnReq();
			credit.setPan("4111111111111111");
			credit.setCvv("123");
			TxnReq req = new TxnReq();
			req.setCreditTxnReq(credit);
			req.setMerchantTxnRef(merchantTxnRefS);
			req.setNetsMid("880000001");
			req.setTxnAmount(amountS);
			req.setPaymentMode("CC");
			return req;
		}

		[Fact]
		public void getInstanceGivesTheMerchantOfTheTypeWithItsConfig()
		{
			// getInstance picks CreditMerchant or DebitMerchant by type, and NETSConfig.get then
			// returns the payURL value that was written.
			Assert.IsType<CreditMerchant>(TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, "payURL", "http://127.0.0.1:1/credit"));
			Assert.Equal("http://127.0.0.1:1/credit", NETSConfig.get("payURL"));
			Assert.IsType<DebitMerchant>(TestConfig.Merchant(Merchant.MERCHANT_TYPE_DEBIT));
			// With encryption set to null, loading still succeeds and merchKeyPass reads back as
			// plain text, not decrypted.
			TestConfig.Merchant(Merchant.MERCHANT_TYPE_DEBIT, "encryption", null);
			Assert.Equal("merchant-pass", NETSConfig.get("merchKeyPass"));
		}

		/// <summary>
		/// Each row changes one default setting and expects init to fail with that message. A blank
		/// value such as " " counts as empty, and URLs need an http or https prefix. useProxy
		/// "TRUE" passes the true/false check and then demands proxyHost, and encryption true
		/// demands configPath.
		/// </summary>
		[Theory]
		[InlineData("usePGP", null, "<usePGP> cannot be empty or null")]
		[InlineData("usePGP", "yes", "<usePGP> must be either true or false.")]
		[InlineData("merchPrivKey", " ", "<merchPrivKey> cannot be empty or null")]
		[InlineData("merchKeyPass", null, "<merchKeyPass> cannot be empty or null")]
		[InlineData("netsPubKey", null, "<netsPubKey> cannot be empty or null")]
		[InlineData("payURL", null, "<payURL> cannot be empty or null")]
		[InlineData("payURL", "ftp://127.0.0.1/", "<payURL> must start with 'http' or 'https'")]
		[InlineData("queryURL", "", "<queryURL> cannot be empty or null")]
		[InlineData("queryURL", "127.0.0.1", "<queryURL> must start with 'http' or 'https'")]
		[InlineData("useProxy", null, "<useProxy> cannot be empty or null")]
		[InlineData("useProxy", "no", "<useProxy> must be either true or false.")]
		[InlineData("useProxy", "TRUE", "<proxyHost> cannot be empty or null")]
		[InlineData("proxyHost", "127.0.0.1", "<proxyPort> cannot be empty or null")]
		[InlineData("encryption", "true", "<configPath> cannot be empty or null")]
		public void initRefusesEachMissingOrWrongRequiredElement(string keyS, string valueS, string messageS)
		{
			Dictionary<string, string> settings = TestConfig.Defaults();
			settings[keyS] = valueS;
			// Turns useProxy on so that, with proxyHost set, the expected failure is the missing
			// proxyPort.
			if(keyS == "proxyHost")
				settings["useProxy"] = "true";
			Merchant.NETSConfigDirectoryS = TestConfig.Write(settings) + "\\";
			Assert.Equal(messageS, Assert.Throws<Exception>(() => NETSConfig.init()).Message);
			// Asking get for usePGP fails with the same message as init, so the bad settings stop
			// a plain read as well.
			Assert.Equal(messageS, Assert.Throws<Exception>(() => NETSConfig.get("usePGP")).Message);
		}

		[Fact]
		public void formPayReqGivesBase64OfTheRequestXml()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT);
			TxnReq req = CreditRequest("REF-1", "12.50");
			// An EzProtect with nothing set survives the round trip with an empty, not null,
			// product-details list.
			req.getCreditTxnReq().setEzProtect(new EzProtect());
			string xmlS = TestConfig.FromBase64(merchant.formPayReq(req));
			Assert.Contains("<txn-req", xmlS);
			Assert.Contains("<pan>4111111111111111</pan>", xmlS);
			TxnReq back = (TxnReq)XMLUtil.deserialize(xmlS, typeof(TxnReq));
			Assert.Equal("REF-1", back.getMerchantTxnRef());
			Assert.Equal("123", back.getCreditTxnReq().getCvv());
			Assert.Empty(back.getCreditTxnReq().getEzProtect().getProductDetails());

			TxnReq debitReq = new TxnReq();
			debitReq.setDebitTxnReq(new DebitTxnReq());
			debitReq.getDebitTxnReq().setTxnType("DD");
			// A debit request with only txn-type set serializes to just that element, with no
			// empty siblings for the unset fields.
			xmlS = TestConfig.FromBase64(merchant.formPayReq(debitReq));
			Assert.Contains("<debit-txn-req><txn-type>DD</txn-type></debit-txn-req>", xmlS);
		}

		[Fact]
		public void formAckGivesBase64OfTheAckXml()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_DEBIT);
			TxnMsg.DebitAck debitAck = new TxnMsg.DebitAck();
			debitAck.setRetry("2");
			// The mid 7 given to the constructor is written as <mid>7</mid>, and the retry set on
			// the nested DebitAck appears inside <debit-ack>.
			string xmlS = TestConfig.FromBase64(merchant.formAck(new TxnAck(null, debitAck, null, "REF-2", "OK", 7, null, "N-2")));
			Assert.Contains("<txn-ack", xmlS);
			Assert.Contains("<mid>7</mid>", xmlS);
			Assert.Contains("<debit-ack><retry>2</retry></debit-ack>", xmlS);
			Assert.Contains("<merchant-txn-status>OK</merchant-txn-status>", xmlS);

			TxnAck creditAck = new TxnAck();
			creditAck.setCreditAck(new TxnMsg.CreditAck());
			// An empty CreditAck is still written, as a self-closing element.
			Assert.Contains("<credit-ack />", TestConfig.FromBase64(merchant.formAck(creditAck)));
		}

		[Fact]
		public void unpackResponseReadsATxnRes()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT);
			TxnRes res = merchant.unpackResponse(TestConfig.Base64(
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><txn-res><merchant-txn-ref>REF-3</merchant-txn-ref><mid>42</mid>" +
				"<credit-txn-res><bank-auth-id>AUTH</bank-auth-id></credit-txn-res><nets-txn-status>1</nets-txn-status>" +
				"<custom-attribute key=\"a\">first</custom-attribute><custom-attribute key=\"b\">second</custom-attribute></txn-res>"));
			Assert.Equal("REF-3", res.getMerchantTxnRef());
			Assert.Equal(42, res.getMid());
			Assert.Equal("1", res.getNetsTxnStatus());
			Assert.Equal("AUTH", res.getCreditTxnRes().getBankAuthId());
			// Custom attributes are looked up by their key attribute, and a key that is absent
			// gives an empty string, not null.
			Assert.Equal("second", res.getCustomerAttribute("b"));
			Assert.Equal("", res.getCustomerAttribute("c"));

			// A blank string throws, but valid base64 of a txn-notify in place of a txn-res gives
			// null.
			Assert.Throws<Exception>(() => merchant.unpackResponse(" "));
			Assert.Null(merchant.unpackResponse(TestConfig.Base64("<txn-notify><mid>1</mid></txn-notify>")));
		}

		[Fact]
		public void unpackNotificationReadsATxnNotify()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_DEBIT);
			TxnNotify notify = merchant.unpackNotification(TestConfig.Base64(
				"<txn-notify><mid>5</mid><debit-notify><bank-id>B1</bank-id><param11>P</param11></debit-notify>" +
				"<txn-amount>9.90</txn-amount></txn-notify>"));
			Assert.Equal(5, notify.getMid());
			Assert.Equal("9.90", notify.getTxnAmount());
			Assert.Equal("B1", notify.getDebitNotify().getBankId());
			Assert.Equal("P", notify.getDebitNotify().getParam11());
			// Only the part that is present is filled: a debit notification leaves getCreditNotify
			// null.
			Assert.Null(notify.getCreditNotify());

			notify = merchant.unpackNotification(TestConfig.Base64("<txn-notify><credit-notify><bank-auth-id>A</bank-auth-id></credit-notify></txn-notify>"));
			Assert.Equal("A", notify.getCreditNotify().getBankAuthId());
		}

		[Fact]
		public void initDecryptsTheKeyPassphraseAndProxyPasswordWithTheKeyFile()
		{
			TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT);
			string keyDir = Path.Combine(TestConfig.RootDir, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(keyDir);
			string keyFileS = Path.Combine(keyDir, "umapikey.dat");
			Encryptor.generateKey(keyFileS);
			Hierarchy logH = (Hierarchy)LogManager.GetRepository();
			// Debug is switched on only around encryptMessage, so any debug line carrying the
			// plaintext would reach the log file that is then searched.
			logH.Root.Level = Level.Debug;
			string encryptedS = Encryptor.encryptMessage(keyFileS, "secret passphrase");
			logH.Root.Level = Level.Info;
			Assert.DoesNotContain("secret passphrase", readLog());
			// The ciphertext is uppercase hex, and decrypting it with the same key file gives the
			// plaintext back.
			Assert.Matches("^[0-9A-F]+$", encryptedS);
			Assert.Equal("secret passphrase", Encryptor.decryptMessage(keyFileS, encryptedS));

			// encryption true with configPath set to keyDir makes init use the umapikey.dat made
			// there. merchKeyPass and proxyPassword are given encrypted, and get returns them
			// decrypted.
			TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, "encryption", "true", "configPath", keyDir, "merchKeyPass", encryptedS,
				"useProxy", "true", "proxyHost", "127.0.0.1", "proxyPort", "3128", "proxyPassword", Encryptor.encryptMessage(keyFileS, "proxy pass"));
			Assert.Equal("secret passphrase", NETSConfig.get("merchKeyPass"));
			Assert.Equal("proxy pass", NETSConfig.get("proxyPassword"));
		}

		[Fact]
		public void loggerWritesTheLibraryLogToLogFileAtLogLevel()
		{
			// At the default Info level, the log holds the INFO line about not using openPGP but
			// no formPayReq entry trace.
			TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT).formPayReq(CreditRequest("REF-LOG", "1.00"));
			string logS = readLog();
			Assert.Contains("INFO", logS);
			Assert.Contains("not using openPGP", logS);
			Assert.DoesNotContain("formPayReq: Entry", logS);
		}

		private static string readLog()
		{
			// FileShare.ReadWrite lets the file be read while log4net still holds it open for
			// writing.
			using(StreamReader r = new StreamReader(new FileStream(TestConfig.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				return r.ReadToEnd();
		}

		/// <summary>
		/// endI is exclusive, so 3 to 5 masks the fourth and fifth characters of 123456. A missing
		/// element, or a value shorter than endI, is left as it is. Mask xy over four characters
		/// gives xyxy, but over three it gives xxx.
		/// </summary>
		[Theory]
		[InlineData("<a><b>123456</b></a>", "b", "*", 3, 5, "<a><b>123**6</b></a>")]
		[InlineData("<a><c>123456</c></a>", "b", "*", 3, 5, "<a><c>123456</c></a>")]
		[InlineData("<a><b>1234</b></a>", "b", "*", 3, 5, "<a><b>1234</b></a>")]
		[InlineData("<a><b>123456</b></a>", "b", "xy", 0, 4, "<a><b>xyxy56</b></a>")]
		[InlineData("<a><b>123456</b></a>", "b", "xy", 0, 3, "<a><b>xxx456</b></a>")]
		public void maskElementsFollowsItsRules(string xmlS, string elementS, string maskS, int startI, int endI, string expectedS)
		{
			Assert.Equal(expectedS, XMLUtil.maskElements(xmlS, elementS, maskS, startI, endI));
		}
	}
}
