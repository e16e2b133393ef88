/*
 * Posts Merchant's payments and queries over HTTP to a GatewayStub in the same process. xUnit
 * builds a new instance for each test, so each test has its own free port and at most one stub.
 * That stub is started by the merchant helper or by the test itself, and Dispose stops it. The
 * helper points payURL and queryURL at the stub and appends any extra name-value pairs after them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;
using Gateway;
using Xunit;

namespace MerchantLibrary.Tests
{
	/// <summary>Merchant's posts to the gateway stand-in, started in-process on a free port.</summary>
	public class GatewayTests : IDisposable
	{
		private GatewayStub gateway;
		private readonly int port = freePort();

		private static int freePort()
		{
			// Port 0 makes the system choose a free port, and the listener is stopped at once so
			// the stub can bind that port.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		private Merchant merchant(params string[] changes)
		{
			// A stub the test has already started, such as the PGP one, is kept.
			if(gateway == null)
			{
				gateway = new GatewayStub(port);
				gateway.start();
			}
			string urlS = "http://127.0.0.1:" + port + "/";
			string[] settings = { "payURL", urlS + "pay", "queryURL", urlS + "query" };
			return TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, settings.Concat(changes).ToArray());
		}

		public void Dispose()
		{
			if(gateway != null)
				gateway.stop();
		}

		[Fact]
		public void doPaymentGetsTheGatewaysAnswer()
		{
			TxnRes res = merchant().doPayment(MerchantTests.CreditRequest("REF-PAY", "5.00"));
			Assert.Equal("REF-PAY", res.getMerchantTxnRef());
			Assert.Equal("880000001", res.getNetsMid());
			Assert.NotEmpty(res.getNetsTxnRef());
			// The stub answers every payment with status 1, so this can only check that the status
			// is not 0.
			Assert.NotEqual("0", res.getNetsTxnStatus());
		}

		[Fact]
		public void doPaymentWithPgpGetsTheGatewaysAnswer()
		{
			// The SBUtils licence check throws unless this static flag is set, and the flag stays
			// set for the rest of the process.
			SBUtils.__Global.AcceptLicenseForTests = true;
			gateway = new GatewayStub(port, PgpKeys.Gateway.SecretFile, PgpKeys.Gateway.Passphrase, PgpKeys.Merchant.PublicFile);
			gateway.start();
			TxnRes res = merchant(PgpKeys.MerchantSettings()).doPayment(MerchantTests.CreditRequest("REF-PGP-PAY", "5.00"));
			Assert.Equal("REF-PGP-PAY", res.getMerchantTxnRef());
			Assert.NotEmpty(res.getNetsTxnRef());
		}

		[Fact]
		public void queryTxnStatusGetsTheKeptAnswer()
		{
			Merchant m = merchant();
			TxnRes paid = m.doPayment(MerchantTests.CreditRequest("REF-Q", "5.00"));
			Assert.Equal("REF-Q", m.unpackResponse(m.queryTxnStatus(paid.getNetsTxnRef())).getMerchantTxnRef());
			Assert.Equal(paid.getNetsTxnRef(), m.unpackResponse(m.queryTxnStatus("880000001", "REF-Q")).getNetsTxnRef());
			// An unknown reference gets a 404 from the stub, which queryTxnStatus turns into an
			// empty string; a blank argument throws instead.
			Assert.Equal("", m.queryTxnStatus("NO-SUCH-REF"));
			Assert.Equal("", m.queryTxnStatus("880000001", "NO-SUCH-REF"));
			Assert.Throws<Exception>(() => m.queryTxnStatus(" "));
			Assert.Throws<Exception>(() => m.queryTxnStatus("880000001", ""));
		}

		[Fact]
		public void doPaymentWithNobodyListeningGivesNull()
		{
			int deadPort = freePort();
			Assert.Null(merchant("payURL", "http://127.0.0.1:" + deadPort + "/pay").doPayment(MerchantTests.CreditRequest("REF-D", "1.00")));
			// Nothing is bound to deadPort, so both the http and the https post fail, and
			// doPayment gives null instead of throwing.
			Assert.Null(merchant("payURL", "https://127.0.0.1:" + deadPort + "/pay").doPayment(MerchantTests.CreditRequest("REF-D", "1.00")));
#pragma warning disable 618
			// The https attempt leaves the process-wide certificate policy set to
			// TrustAllCertificatePolicy; warning 618 is the obsolete-member warning for that
			// property.
			Assert.IsType<TrustAllCertificatePolicy>(ServicePointManager.CertificatePolicy);
#pragma warning restore 618
		}

		/// <summary>The framework never sends a loopback address through a proxy, so payURL names a host that does not resolve.</summary>
		[Fact]
		public void doPaymentGoesThroughTheProxy()
		{
			// Only the proxy settings lead to the stub, which takes requests for any host name, so
			// REF-PROXY can only come back by that route.
			TxnRes res = merchant("payURL", "http://gateway.invalid:" + freePort() + "/pay", "useProxy", "true", "proxyHost", "127.0.0.1",
				"proxyPort", port.ToString()).doPayment(MerchantTests.CreditRequest("REF-PROXY", "1.00"));
			Assert.Equal("REF-PROXY", res.getMerchantTxnRef());
		}
	}
}
