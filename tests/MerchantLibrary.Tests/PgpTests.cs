using System;
using System.IO;
using System.Linq;
using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.umapi.data;
using com.torrinex.enets2.transaction.util;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;
using Xunit;

namespace MerchantLibrary.Tests
{
	public class PgpTests
	{
		private const string RES_XML = "<txn-res><merchant-txn-ref>REF-P</merchant-txn-ref><nets-txn-ref>N-P</nets-txn-ref></txn-res>";

		public PgpTests()
		{
			SBUtils.__Global.AcceptLicenseForTests = true;
		}

		[Fact]
		public void generateKeyWritesArmoredKeysThatExpireAndNameTheSigner()
		{
			PgpKeys keys = PgpKeys.Merchant;
			Assert.StartsWith("-----BEGIN PGP PUBLIC KEY BLOCK-----", File.ReadAllText(keys.PublicFile));
			Assert.StartsWith("-----BEGIN PGP PRIVATE KEY BLOCK-----", File.ReadAllText(keys.SecretFile));
			PgpPublicKey key;
			using(Stream s = File.OpenRead(keys.PublicFile))
				key = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(s)).GetKeyRings().First().GetPublicKey();
			Assert.InRange(key.GetValidSeconds(), 29 * 86400L, 30 * 86400L);
			Assert.Equal(2048, key.BitStrength);
			PgpSignature sig = key.GetSignatures().First();
			Assert.Equal("merchant <merchant@example.com>", sig.GetHashedSubPackets().GetSignerUserId());
			Assert.True(sig.GetHashedSubPackets().GetSignatureExpirationTime() > 29 * 86400L);
		}

		[Fact]
		public void formPayReqAndFormAckSignAndEncryptForTheGateway()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, PgpKeys.MerchantSettings());
			string messageS = TestConfig.FromBase64(merchant.formPayReq(MerchantTests.CreditRequest("REF-PGP", "3.00")));
			Assert.StartsWith("-----BEGIN PGP MESSAGE-----", messageS);
			Assert.Contains("Version: SecureBlackbox 5 (PGPBlackbox)", messageS);
			Assert.DoesNotContain("REF-PGP", messageS);
			string xmlS = PGPHelper.decryptAndVerify(messageS, PgpKeys.Gateway.SecretFile, PgpKeys.Gateway.Passphrase, PgpKeys.Merchant.PublicFile);
			Assert.Equal("REF-PGP", ((TxnReq)XMLUtil.deserialize(xmlS, typeof(TxnReq))).getMerchantTxnRef());

			messageS = TestConfig.FromBase64(merchant.formAck(new TxnAck(null, null, null, "REF-ACK", "OK", 1, null, null)));
			xmlS = PGPHelper.decryptAndVerify(messageS, PgpKeys.Gateway.SecretFile, PgpKeys.Gateway.Passphrase, PgpKeys.Merchant.PublicFile);
			Assert.Contains("<merchant-txn-ref>REF-ACK</merchant-txn-ref>", xmlS);
		}

		[Fact]
		public void unpackResponseAndNotificationReadOnlyWhatTheGatewaySigned()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, PgpKeys.MerchantSettings());
			Assert.Equal("N-P", merchant.unpackResponse(sealedFor(RES_XML, PgpKeys.Gateway)).getNetsTxnRef());
			Assert.Equal("9.00", merchant.unpackNotification(sealedFor("<txn-notify><txn-amount>9.00</txn-amount></txn-notify>", PgpKeys.Gateway)).getTxnAmount());

			Assert.Null(merchant.unpackResponse(sealedFor(RES_XML, PgpKeys.Other)));
			Assert.Null(merchant.unpackNotification(sealedFor("<txn-notify />", PgpKeys.Other)));
			Assert.Null(merchant.unpackResponse(unsignedFor(RES_XML)));
		}

		[Fact]
		public void setKeyPasswordReplacesTheConfiguredPassphrase()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, PgpKeys.MerchantSettings("merchKeyPass", "wrong-pass"));
			Assert.Null(merchant.unpackResponse(sealedFor(RES_XML, PgpKeys.Gateway)));
			merchant.setKeyPassword(PgpKeys.Merchant.Passphrase);
			Assert.Equal("REF-P", merchant.unpackResponse(sealedFor(RES_XML, PgpKeys.Gateway)).getMerchantTxnRef());
			Assert.Throws<Exception>(() => merchant.setKeyPassword(""));
		}

		[Fact]
		public void withoutTheLicenceNoPgpMessageIsMade()
		{
			Merchant merchant = TestConfig.Merchant(Merchant.MERCHANT_TYPE_CREDIT, PgpKeys.MerchantSettings());
			SBUtils.__Global.AcceptLicenseForTests = false;
			try
			{
				Assert.Throws<Exception>(() => merchant.formPayReq(MerchantTests.CreditRequest("REF-LIC", "1.00")));
				Assert.Throws<Exception>(() => merchant.formAck(new TxnAck()));
				Assert.Throws<Exception>(() => PGPHelper.signAndEncrypt("x", PgpKeys.Merchant.SecretFile, PgpKeys.Merchant.Passphrase, PgpKeys.Gateway.PublicFile));
			}
			finally
			{
				SBUtils.__Global.AcceptLicenseForTests = true;
			}
		}

		/// <summary>Base64 of text that the signer's secret key signed, encrypted for the merchant.</summary>
		private static string sealedFor(string xmlS, PgpKeys signer)
		{
			return TestConfig.Base64(PGPHelper.signAndEncrypt(xmlS, signer.SecretFile, signer.Passphrase, PgpKeys.Merchant.PublicFile));
		}

		/// <summary>Base64 of text encrypted for the merchant and signed by nobody.</summary>
		private static string unsignedFor(string xmlS)
		{
			PgpPublicKey key;
			using(Stream s = File.OpenRead(PgpKeys.Merchant.PublicFile))
				key = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(s)).GetKeyRings().First().GetPublicKeys().First(k => !k.IsMasterKey);
			byte[] data = System.Text.Encoding.UTF8.GetBytes(xmlS);
			PgpEncryptedDataGenerator generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes128, true, new SecureRandom());
			generator.AddMethod(key);
			MemoryStream ms = new MemoryStream();
			using(ArmoredOutputStream armoredS = new ArmoredOutputStream(ms))
			using(Stream encryptedS = generator.Open(armoredS, new byte[1 << 16]))
			using(Stream literalS = new PgpLiteralDataGenerator().Open(encryptedS, PgpLiteralData.Binary, "", data.Length, DateTime.UtcNow))
				literalS.Write(data, 0, data.Length);
			return Convert.ToBase64String(ms.ToArray());
		}
	}
}
