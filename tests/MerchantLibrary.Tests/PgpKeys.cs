using System;
using System.IO;
using System.Linq;
using com.torrinex.enets2.transaction.util;

namespace MerchantLibrary.Tests
{
	/// <summary>Key pairs made once a test run with PGPHelper.generateKey: the merchant's, the gateway's and a third party's.</summary>
	public class PgpKeys
	{
		public static readonly PgpKeys Merchant = new PgpKeys("merchant", "merchant-pass");
		public static readonly PgpKeys Gateway = new PgpKeys("gateway", "gateway-pass");
		public static readonly PgpKeys Other = new PgpKeys("other", "other-pass");

		public readonly string PublicFile, SecretFile, Passphrase;

		private PgpKeys(string nameS, string passphraseS)
		{
			string dir = Path.Combine(TestConfig.RootDir, "keys");
			Directory.CreateDirectory(dir);
			PublicFile = Path.Combine(dir, nameS + "_public.asc");
			SecretFile = Path.Combine(dir, nameS + "_secret.asc");
			Passphrase = passphraseS;
			SBUtils.__Global.AcceptLicenseForTests = true;
			PGPHelper.generateKey(nameS + " <" + nameS + "@example.com>", passphraseS, DateTime.Now.AddDays(30), PublicFile, SecretFile);
		}

		/// <summary>Merchant settings for PGP: the merchant's secret key and the gateway's public key.</summary>
		public static string[] MerchantSettings(params string[] changes)
		{
			string[] settings = { "usePGP", "true", "merchPrivKey", Merchant.SecretFile, "merchKeyPass", Merchant.Passphrase, "netsPubKey", Gateway.PublicFile };
			return settings.Concat(changes).ToArray();
		}
	}
}
