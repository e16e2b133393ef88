// Stand-in for SecureBlackbox's PGP key classes (see SBUtils.cs): the keys, key rings and
// signatures that src/util/PGPHelper.cs calls, done through BouncyCastle.

namespace SBPGPKeys
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Org.BouncyCastle.Bcpg;
	using Org.BouncyCastle.Bcpg.OpenPgp;
	using Org.BouncyCastle.Crypto;
	using Org.BouncyCastle.Crypto.Agreement;
	using Org.BouncyCastle.Crypto.Digests;
	using Org.BouncyCastle.Crypto.Generators;
	using Org.BouncyCastle.Crypto.Parameters;
	using Org.BouncyCastle.Security;

	public enum TSBPGPSignatureExtension { seExpirationTime, seSignerUserID }

	/// <summary>Raised before each self-signature that Generate makes; subject is the user id or the subkey signed.</summary>
	public delegate void TSBPGPBeforeSignEvent(object sender, TElPGPSignature sig, object subject);

	/// <summary>
	/// A signature about to be made: the handler adds extensions (subpackets) and sets their values.
	/// </summary>
	public class TElPGPSignature
	{
		internal List<KeyValuePair<TSBPGPSignatureExtension, bool[]>> extensionsL = new List<KeyValuePair<TSBPGPSignatureExtension, bool[]>>();

		public DateTime CreationTime;
		/// <summary>Seconds after CreationTime at which the signature expires.</summary>
		public int ExpirationTime = 0;
		public string SignerUserID = "";

		internal TElPGPSignature(DateTime creationTime)
		{
			CreationTime = creationTime;
		}

		/// <summary>How many times the extension has been added: 0 when it has not.</summary>
		public int GetExtensionCount(TSBPGPSignatureExtension extension)
		{
			return extensionsL.Count(e => e.Key == extension);
		}

		public void AddExtension(TSBPGPSignatureExtension extension, bool hashed, bool critical)
		{
			extensionsL.Add(new KeyValuePair<TSBPGPSignatureExtension, bool[]>(extension, new bool[] { hashed, critical }));
		}

		/// <summary>The hashed and the unhashed subpackets of this signature.</summary>
		internal PgpSignatureSubpacketVector[] toSubpackets(long keyValiditySecondsL)
		{
			PgpSignatureSubpacketGenerator[] generators = { new PgpSignatureSubpacketGenerator(), new PgpSignatureSubpacketGenerator() };
			generators[0].SetSignatureCreationTime(false, CreationTime);
			if(keyValiditySecondsL > 0)
				generators[0].SetKeyExpirationTime(false, keyValiditySecondsL);
			foreach(KeyValuePair<TSBPGPSignatureExtension, bool[]> e in extensionsL)
			{
				PgpSignatureSubpacketGenerator generator = generators[e.Value[0] ? 0 : 1];
				if(e.Key == TSBPGPSignatureExtension.seExpirationTime)
					generator.SetSignatureExpirationTime(e.Value[1], ExpirationTime);
				else
					generator.AddSignerUserId(e.Value[1], SignerUserID);
			}
			return new PgpSignatureSubpacketVector[] { generators[0].Generate(), generators[1].Generate() };
		}
	}

	public class TElPGPSecretKey
	{
		internal PgpSecretKeyRing keyRingR = null;
		/// <summary>The public part, kept by Generate for Save.</summary>
		internal PgpPublicKeyRing publicKeyRingR = null;

		public string Passphrase = null;
		public TSBPGPBeforeSignEvent OnBeforeSign = null;

		public TElPGPSecretKey()
		{
		}

		/// <summary>Reads the first secret key ring of an armored or binary file.</summary>
		public void LoadFromFile(string filenameS)
		{
			using(Stream fs = File.OpenRead(filenameS))
				keyRingR = new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(fs)).GetKeyRings().First();
		}

		/// <summary>
		/// Makes a DSA (17) signing key of bits with a 2048-bit ElGamal (16) encryption subkey for the user id,
		/// protected by the passphrase; validity is in minutes and becomes the key's expiry.
		/// </summary>
		public void Generate(string passphraseS, int bits, int algorithm, int subkeyBits, int subkeyAlgorithm, string userIdS, int validity)
		{
			SecureRandom random = new SecureRandom();
			DateTime now = DateTime.UtcNow;
			now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));

			// DSA parameters of bits with a 256-bit subgroup, as FIPS 186-3 makes them for keys over 1024 bits.
			DsaParametersGenerator dsaParametersGenerator = new DsaParametersGenerator(new Sha256Digest());
			dsaParametersGenerator.Init(new DsaParameterGenerationParameters(bits, 256, 80, random));
			IAsymmetricCipherKeyPairGenerator dsaGenerator = new DsaKeyPairGenerator();
			dsaGenerator.Init(new DsaKeyGenerationParameters(random, dsaParametersGenerator.GenerateParameters()));
			PgpKeyPair dsaPair = new PgpKeyPair(PublicKeyAlgorithmTag.Dsa, dsaGenerator.GenerateKeyPair(), now);

			// The published 2048-bit MODP group of RFC 3526 (group 14, generator 2) serves as the
			// ElGamal parameters of the 2048-bit subkey, since generating them takes up to minutes.
			DHParameters group = DHStandardGroups.rfc3526_2048;
			IAsymmetricCipherKeyPairGenerator elGamalGenerator = new ElGamalKeyPairGenerator();
			elGamalGenerator.Init(new ElGamalKeyGenerationParameters(random, new ElGamalParameters(group.P, group.G)));
			PgpKeyPair elGamalPair = new PgpKeyPair(PublicKeyAlgorithmTag.ElGamalEncrypt, elGamalGenerator.GenerateKeyPair(), now);

			long keyValiditySecondsL = (long)validity * 60;
			PgpSignatureSubpacketVector[] userIdPackets = raiseBeforeSign(userIdS, now, keyValiditySecondsL);
			PgpKeyRingGenerator generator = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, dsaPair, userIdS,
				SymmetricKeyAlgorithmTag.Aes128, HashAlgorithmTag.Sha256, passphraseS.ToCharArray(), true, userIdPackets[0], userIdPackets[1], random);
			PgpSignatureSubpacketVector[] subkeyPackets = raiseBeforeSign(elGamalPair.PublicKey, now, keyValiditySecondsL);
			generator.AddSubKey(elGamalPair, subkeyPackets[0], subkeyPackets[1], HashAlgorithmTag.Sha256);
			keyRingR = generator.GenerateSecretKeyRing();
			publicKeyRingR = generator.GeneratePublicKeyRing();
			Passphrase = passphraseS;
		}

		private PgpSignatureSubpacketVector[] raiseBeforeSign(object subject, DateTime now, long keyValiditySecondsL)
		{
			TElPGPSignature sig = new TElPGPSignature(now);
			if(OnBeforeSign != null)
				OnBeforeSign(this, sig, subject);
			return sig.toSubpackets(keyValiditySecondsL);
		}

		/// <summary>The unlocked key of this ring with the key id, or null when it has none.</summary>
		internal PgpPrivateKey extractPrivateKey(long keyIdL, string passphraseS)
		{
			PgpSecretKey key = keyRingR.GetSecretKey(keyIdL);
			return key == null ? null : key.ExtractPrivateKey((passphraseS ?? Passphrase ?? "").ToCharArray());
		}
	}

	public class TElPGPPublicKey
	{
		internal PgpPublicKeyRing keyRingR = null;

		public TElPGPPublicKey()
		{
		}

		/// <summary>Reads the first public key ring of an armored or binary file.</summary>
		public void LoadFromFile(string filenameS)
		{
			using(Stream fs = File.OpenRead(filenameS))
				keyRingR = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(fs)).GetKeyRings().First();
		}
	}

	public class TElPGPKeyring
	{
		internal List<TElPGPSecretKey> secretKeysL = new List<TElPGPSecretKey>();
		internal List<TElPGPPublicKey> publicKeysL = new List<TElPGPPublicKey>();

		/// <summary>The self-signatures are always saved with the keys.</summary>
		public bool SaveSecretKeySignatures = true;

		public TElPGPKeyring()
		{
		}

		public void AddSecretKey(TElPGPSecretKey key)
		{
			secretKeysL.Add(key);
		}

		public void AddPublicKey(TElPGPPublicKey key)
		{
			publicKeysL.Add(key);
		}

		/// <summary>Writes the public key rings (the generated secret keys' public parts too) and the secret key rings.</summary>
		public void Save(string publicFilenameS, string secretFilenameS, bool armored)
		{
			MemoryStream publicMS = new MemoryStream();
			foreach(TElPGPSecretKey key in secretKeysL.Where(k => k.publicKeyRingR != null))
				key.publicKeyRingR.Encode(publicMS);
			foreach(TElPGPPublicKey key in publicKeysL)
				key.keyRingR.Encode(publicMS);
			MemoryStream secretMS = new MemoryStream();
			foreach(TElPGPSecretKey key in secretKeysL)
				key.keyRingR.Encode(secretMS);
			writeFile(publicFilenameS, publicMS.ToArray(), armored);
			writeFile(secretFilenameS, secretMS.ToArray(), armored);
		}

		private static void writeFile(string filenameS, byte[] data, bool armored)
		{
			using(Stream fs = File.Create(filenameS))
			{
				if(!armored)
				{
					fs.Write(data, 0, data.Length);
					return;
				}
				using(ArmoredOutputStream armoredOS = new ArmoredOutputStream(fs))
					armoredOS.Write(data, 0, data.Length);
			}
		}

		internal PgpPrivateKey findPrivateKey(long keyIdL, string passphraseS)
		{
			foreach(TElPGPSecretKey key in secretKeysL)
			{
				PgpPrivateKey privateKey = key.extractPrivateKey(keyIdL, passphraseS);
				if(privateKey != null)
					return privateKey;
			}
			return null;
		}

		internal PgpPublicKey findPublicKey(long keyIdL)
		{
			return publicKeysL.Select(k => k.keyRingR.GetPublicKey(keyIdL)).FirstOrDefault(k => k != null);
		}
	}
}
