// Stand-in for SecureBlackbox's PGP writer and reader (see SBUtils.cs): sign-and-encrypt and
// decrypt-and-verify as src/util/PGPHelper.cs calls them, done through BouncyCastle.

namespace SBPGP
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Org.BouncyCastle.Bcpg;
	using Org.BouncyCastle.Bcpg.OpenPgp;
	using Org.BouncyCastle.Security;
	using SBPGPKeys;

	public enum TSBPGPEncryptionType { etPublicKey }

	public enum TSBPGPSignatureValidity { svValid, svCorrupted, svNoKey }

	public delegate void TSBPGPCreateOutputStreamEvent(object sender, string filename, DateTime timeStamp, ref Stream stream, ref bool freeOnExit);

	/// <summary>Raised with the signatures of a message and how each of them verified.</summary>
	public delegate void TSBPGPSignaturesEvent(object sender, TElPGPSignature[] signatures, TSBPGPSignatureValidity[] validities);

	public class TElPGPWriter
	{
		public TElPGPKeyring SigningKeys = null;
		public TElPGPKeyring EncryptingKeys = null;
		public bool Compress = true;
		public bool Armor = false;
		/// <summary>Armor header lines, "Name: value".</summary>
		public List<string> ArmorHeaders = new List<string>();
		public TSBPGPEncryptionType EncryptionType = TSBPGPEncryptionType.etPublicKey;

		/// <summary>
		/// Signs count bytes of input (0: the whole stream) with the signing key and encrypts them to
		/// the encryption subkey of the encrypting key, into output.
		/// </summary>
		public void EncryptAndSign(Stream input, Stream output, long count)
		{
			byte[] data = readInput(input, count);
			TElPGPSecretKey signingKey = SigningKeys.secretKeysL.First();
			PgpSecretKey secretKey = signingKey.keyRingR.GetSecretKey();
			PgpPrivateKey privateKey = signingKey.extractPrivateKey(secretKey.KeyId, null);
			PgpPublicKey encryptionKey = EncryptingKeys.publicKeysL.SelectMany(k => k.keyRingR.GetPublicKeys())
				.First(k => k.IsEncryptionKey && !k.IsMasterKey);

			Stream outputS = output;
			ArmoredOutputStream armoredOS = null;
			if(Armor)
			{
				outputS = armoredOS = new ArmoredOutputStream(output);
				foreach(string headerS in ArmorHeaders)
				{
					int colonI = headerS.IndexOf(':');
					armoredOS.SetHeader(headerS.Substring(0, colonI).Trim(), headerS.Substring(colonI + 1).Trim());
				}
			}
			PgpEncryptedDataGenerator encryptedGenerator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes128, true, new SecureRandom());
			encryptedGenerator.AddMethod(encryptionKey);
			Stream encryptedS = encryptedGenerator.Open(outputS, new byte[1 << 16]);
			Stream signedS = Compress ? new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip).Open(encryptedS) : encryptedS;

			PgpSignatureGenerator signatureGenerator = new PgpSignatureGenerator(secretKey.PublicKey.Algorithm, HashAlgorithmTag.Sha256);
			signatureGenerator.InitSign(PgpSignature.BinaryDocument, privateKey);
			signatureGenerator.GenerateOnePassVersion(false).Encode(signedS);
			PgpLiteralDataGenerator literalGenerator = new PgpLiteralDataGenerator();
			using(Stream literalS = literalGenerator.Open(signedS, PgpLiteralData.Binary, "", data.Length, DateTime.UtcNow))
				literalS.Write(data, 0, data.Length);
			signatureGenerator.Update(data);
			signatureGenerator.Generate().Encode(signedS);

			if(Compress)
				signedS.Dispose();
			encryptedS.Dispose();
			if(armoredOS != null)
				armoredOS.Dispose();
		}

		internal static byte[] readInput(Stream input, long count)
		{
			MemoryStream ms = new MemoryStream();
			if(count == 0)
				input.CopyTo(ms);
			else
			{
				byte[] buffer = new byte[count];
				int readI = 0, nI;
				while(readI < count && (nI = input.Read(buffer, readI, (int)count - readI)) > 0)
					readI += nI;
				ms.Write(buffer, 0, readI);
			}
			return ms.ToArray();
		}
	}

	public class TElPGPReader
	{
		public TElPGPKeyring DecryptingKeys = null;
		public string KeyPassphrase = null;
		public TElPGPKeyring VerifyingKeys = null;

		public event TSBPGPCreateOutputStreamEvent OnCreateOutputStream;
		public event TSBPGPSignaturesEvent OnSignatures;

		/// <summary>
		/// Decrypts count bytes of input (0: the whole stream) with the decrypting keys, checks the
		/// signature against the verifying keys and tells the OnSignatures handler how it verified,
		/// and writes the literal data into the stream that the OnCreateOutputStream handler hands
		/// back. An unsigned message raises no OnSignatures; a signature that does not verify throws
		/// nothing.
		/// </summary>
		public void DecryptAndVerify(Stream input, long count)
		{
			Stream decoderS = PgpUtilities.GetDecoderStream(new MemoryStream(TElPGPWriter.readInput(input, count)));
			PgpEncryptedDataList encryptedList = nextObject<PgpEncryptedDataList>(new PgpObjectFactory(decoderS));
			PgpPublicKeyEncryptedData encrypted = null;
			PgpPrivateKey privateKey = null;
			foreach(PgpPublicKeyEncryptedData candidate in encryptedList.GetEncryptedDataObjects().OfType<PgpPublicKeyEncryptedData>())
			{
				privateKey = DecryptingKeys.findPrivateKey(candidate.KeyId, KeyPassphrase);
				if(privateKey != null)
				{
					encrypted = candidate;
					break;
				}
			}
			if(encrypted == null)
				throw new PgpException("no decrypting key for the message");

			PgpObjectFactory factory = new PgpObjectFactory(encrypted.GetDataStream(privateKey));
			PgpObject message = factory.NextPgpObject();
			if(message is PgpCompressedData)
			{
				factory = new PgpObjectFactory(((PgpCompressedData)message).GetDataStream());
				message = factory.NextPgpObject();
			}
			PgpOnePassSignatureList onePassList = message as PgpOnePassSignatureList;
			PgpLiteralData literal = message as PgpLiteralData ?? nextObject<PgpLiteralData>(factory);
			MemoryStream dataMS = new MemoryStream();
			literal.GetInputStream().CopyTo(dataMS);
			byte[] data = dataMS.ToArray();
			if(onePassList != null)
			{
				PgpOnePassSignature onePass = onePassList[0];
				PgpSignature signature = nextObject<PgpSignatureList>(factory)[0];
				PgpPublicKey verifyingKey = VerifyingKeys.findPublicKey(onePass.KeyId);
				TSBPGPSignatureValidity validity = TSBPGPSignatureValidity.svNoKey;
				if(verifyingKey != null)
				{
					onePass.InitVerify(verifyingKey);
					onePass.Update(data);
					validity = onePass.Verify(signature) ? TSBPGPSignatureValidity.svValid : TSBPGPSignatureValidity.svCorrupted;
				}
				if(OnSignatures != null)
					OnSignatures(this, new TElPGPSignature[] { new TElPGPSignature(signature.CreationTime) }, new TSBPGPSignatureValidity[] { validity });
			}
			if(encrypted.IsIntegrityProtected() && !encrypted.Verify())
				throw new PgpException("the message fails its integrity check");

			Stream outputS = null;
			bool freeOnExit = true;
			if(OnCreateOutputStream != null)
				OnCreateOutputStream(this, literal.FileName, literal.ModificationTime, ref outputS, ref freeOnExit);
			if(outputS == null)
				return;
			outputS.Write(data, 0, data.Length);
			if(freeOnExit)
				outputS.Dispose();
		}

		/// <summary>The next object of the factory that is a T, passing over others (such as marker packets).</summary>
		private static T nextObject<T>(PgpObjectFactory factory) where T : PgpObject
		{
			PgpObject o;
			while((o = factory.NextPgpObject()) != null)
				if(o is T)
					return (T)o;
			throw new PgpException("the message holds no " + typeof(T).Name);
		}
	}
}
