namespace com.torrinex.enets2.transaction.util
{
    using com.torrinex.enets2.transaction.umapi;
    using log4net;
    using System;
    using System.IO;
    using System.Text;
    using System.Web;

    // SecureBlackbox components
    using SBPGP;
    using SBPGPKeys;
    using SBUtils;

    /// <summary>
    /// Wraps the SecureBlackbox PGP calls: key pair generation, sign-and-encrypt of outgoing text,
    /// and decrypt-and-verify of replies. Every public method applies the library license key
    /// before use.
    /// </summary>
    public class PGPHelper
    {
        private static ILog gLogL = LogManager.GetLogger(typeof(PGPHelper));

        private static System.String _PGP_LICENSE_KEY = @"SBB_LICENSE_KEY_PLACEHOLDER";
        /// <summary>
        /// Static state shared across calls. generateKey sets both values and beforeSignEvent reads
        /// them, so generateKey runs one call at a time.
        /// </summary>
        private static int nSignatureValidity = System.Int32.MaxValue;
        private static System.String signatureSignerUserId = "";
        // The following method generate a key pair in PGP format

        /// <summary>
        /// This method is used to generate a new keypair using the specified key-generation criteria.
        /// </summary>
        /// <param name="userIdS">The User ID of the key.</param>
        /// <param name="keyPassphraseS">The passphrase of the key.</param>
        /// <param name="expirationDT">The date on which the key will expire.</param>
        /// <param name="publicFilenameS">Public key filename.</param>
        /// <param name="privateFilenameS">Private key filename.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void generateKey(String userIdS, String keyPassphraseS, System.DateTime expirationDT, System.String publicFilenameS, System.String privateFilenameS)
        {
            if (gLogL.IsDebugEnabled)
            {
                gLogL.Debug(@"generateKey: entry");
                gLogL.Debug(@"generateKey: userid: " + userIdS + @",expiration: " + expirationDT.ToString() + @",pub keyfile: " + publicFilenameS + @",priv keyfile: " + privateFilenameS);                
            }

            // A null user ID keeps whatever signer ID a previous call left, starting from the
            // empty string.
            if (userIdS != null)
                signatureSignerUserId = userIdS;

            try
            {
                // Apply license key
                try
                {
                    // A configured sbb_license_key overrides the built-in default. Any exception
                    // from reading the config is swallowed, so the default is then used.
                    if (NETSConfig.get(@"sbb_license_key") != null) { _PGP_LICENSE_KEY = NETSConfig.get(@"sbb_license_key"); }
                }
                catch (System.Exception ex) { }
                SBUtils.__Global.SetLicenseKey(_PGP_LICENSE_KEY);

                DateTime now = System.DateTime.Now;

                // Calculate the minutes remaining before key expiration
                TimeSpan ts = expirationDT.Subtract(now);
                // Key validity is passed to Generate in minutes. For example, an expiration two
                // days ahead gives 2880.
                int nKeyValidity = (int)ts.TotalMinutes;

                // Signature expiration is stored as seconds after the signature's creation. For
                // example, an expiration one day ahead gives 86400.
                nSignatureValidity = (int)ts.TotalSeconds;

                if (gLogL.IsDebugEnabled)
                {
                    gLogL.Debug(@"generateKey: key validity (min): " + nKeyValidity.ToString() + @",signature validity (sec): " + nSignatureValidity);                                    
                }

                TElPGPKeyring pgpKeyring = new TElPGPKeyring();

                pgpKeyring.SaveSecretKeySignatures = true;

                TElPGPSecretKey pgpSecretKey = new TElPGPSecretKey();

                // Must be attached before Generate so the hook can stamp the expiration and signer
                // ID onto the signatures created during generation.
                pgpSecretKey.OnBeforeSign = new TSBPGPBeforeSignEvent(beforeSignEvent);

                // generate a new 2048-bit DSA key (algorithm 17) with a 2048-bit
                // ElGamal encryption subkey (algorithm 16)
                pgpSecretKey.Generate(keyPassphraseS, 2048, 17, 2048, 16, signatureSignerUserId, nKeyValidity);

                // The key is added to the keyring only after generation, so Save writes the
                // completed key pair.
                pgpKeyring.AddSecretKey(pgpSecretKey);

                // save the key pair in PGP
                pgpKeyring.Save(publicFilenameS, privateFilenameS, true);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }            
        }

        // This method is used to sign and encrypt the input String with the given key.
        public static System.String signAndEncrypt(String dataS, System.String signingKeyPathS, System.String keyPassphraseS, System.String encryptionKeyPathS)
        {
            if (gLogL.IsDebugEnabled)
            {
                gLogL.Debug(@"signAndEncrypt: entry");
                gLogL.Debug(@"signAndEncrypt: signing keyfile: " + signingKeyPathS + @",encryption keyfile: " + encryptionKeyPathS);
            }
            
            try
            {
                // Apply license key
                try
                {
                    // Same license handling as in generateKey. A config read failure falls back to
                    // the default key.
                    if (NETSConfig.get(@"sbb_license_key") != null) { _PGP_LICENSE_KEY = NETSConfig.get(@"sbb_license_key"); }
                }
                catch (System.Exception ex) { }
                SBUtils.__Global.SetLicenseKey(_PGP_LICENSE_KEY);

                // load the private key from file
                TElPGPSecretKey sk = new TElPGPSecretKey();
                sk.LoadFromFile(signingKeyPathS);

                // set the passphrase of the private key
                sk.Passphrase = keyPassphraseS;

                // Create a keyring and add the secret key to the keyring
                TElPGPKeyring signingPGPKeyring = new TElPGPKeyring();
                signingPGPKeyring.AddSecretKey(sk);

                // Load the public key from file
                TElPGPPublicKey pk = new TElPGPPublicKey();
                pk.LoadFromFile(encryptionKeyPathS);

                // Create a keyring and add the public key to the keyring
                TElPGPKeyring encryptingPGPKeyring = new TElPGPKeyring();
                encryptingPGPKeyring.AddPublicKey(pk);

                // Creates a new instance of TElPGPWriter
                TElPGPWriter pgpWriter = new TElPGPWriter();
                // The merchant secret key signs and the separate public key encrypts, so the
                // recipient needs the matching keys to decrypt and verify.
                pgpWriter.SigningKeys = signingPGPKeyring;

                // assign the encryption key that will be used for encryption
                pgpWriter.EncryptingKeys = encryptingPGPKeyring;

                // disable compression
                pgpWriter.Compress = false;

                // enable armoring for input data
                pgpWriter.Armor = true;
                pgpWriter.ArmorHeaders.Add(@"Version: SecureBlackbox 5 (PGPBlackbox)");
                // Public-key encryption uses the keyring above rather than a password.
                pgpWriter.EncryptionType = TSBPGPEncryptionType.etPublicKey;

                // The input is encoded as UTF-8. The armored output is ASCII, so decoding it as
                // UTF-8 below returns the armored text unchanged.
                MemoryStream inMS = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(dataS));
                MemoryStream outMS = new MemoryStream();

                // encrypt & sign the data
                pgpWriter.EncryptAndSign(inMS, outMS, 0);

                //============== convert memory stream to byte[] ===============
                byte[] outputByteArr = outMS.ToArray();

                //============== close memory stream ===============
                inMS.Close();
                // ToArray is taken before Close. The array is still readable afterwards, but the
                // stream is not.
                outMS.Close();

                if (gLogL.IsDebugEnabled)
                {
                    gLogL.Debug(@"signAndEncrypt: return: " + System.Text.Encoding.UTF8.GetString(outputByteArr));
                    gLogL.Debug(@"signAndEncrypt: exit");                    
                }

                // return the armored text
                return System.Text.Encoding.UTF8.GetString(outputByteArr);
            }
            catch (System.Exception ex)
            {
                throw ex;               
            }            
        }

        // This method is used to decrypt and verify the input String with the specified decrypt key and verify key
        public static System.String decryptAndVerify(String dataS, System.String decryptionKeyPathS, System.String keyPassphraseS, System.String verifyKeyPathS) 
        {
            if (gLogL.IsDebugEnabled)
            {
                gLogL.Debug(@"decryptAndVerify: entry");
                gLogL.Debug(@"decryptAndVerify: data: " + dataS + @",decryption keyfile: " + decryptionKeyPathS + @",verify keyfile: " + verifyKeyPathS);                
            }

            try
            {
                // Apply license key
                try
                {
                    // Same license handling as in the other methods.
                    if (NETSConfig.get(@"sbb_license_key") != null) { _PGP_LICENSE_KEY = NETSConfig.get(@"sbb_license_key"); }
                }
                catch (System.Exception ex) { }
                SBUtils.__Global.SetLicenseKey(_PGP_LICENSE_KEY);

                // load the private decrypt key from file
                TElPGPSecretKey decryptingSecretKey = new TElPGPSecretKey();
                decryptingSecretKey.LoadFromFile(decryptionKeyPathS);

                // set the passphrase of the private key
                decryptingSecretKey.Passphrase = keyPassphraseS;

                // create a keyring and add the secret key to the keyring
                TElPGPKeyring decryptingKeyring = new TElPGPKeyring();
                decryptingKeyring.AddSecretKey(decryptingSecretKey);

                // load the public verify key from file
                TElPGPPublicKey verifyingKey = new TElPGPPublicKey();
                verifyingKey.LoadFromFile(verifyKeyPathS);

                // create a keyring and add the public key to the keyring
                TElPGPKeyring verifyingKeyring = new TElPGPKeyring();
                verifyingKeyring.AddPublicKey(verifyingKey);

                // create reader to read the encrypted and/or signed input
                TElPGPReader pgpReader = new TElPGPReader();
                pgpReader.DecryptingKeys = decryptingKeyring;
                // The passphrase is set on both the secret key and the reader, so the reader can
                // unlock the decrypting key.
                pgpReader.KeyPassphrase = keyPassphraseS;

                // assign the public key for signature validation
                pgpReader.VerifyingKeys = verifyingKeyring;

                // Collects the decrypted plaintext. The reader writes only into the stream the
                // handler supplies.
                SecureBlackBoxHelper sbbHelper = new SecureBlackBoxHelper();

                // define the handler for a newly created output stream
                pgpReader.OnCreateOutputStream += new TSBPGPCreateOutputStreamEvent(sbbHelper.onCreateOutputStream);

                // define the handler that is told how each signature verified
                pgpReader.OnSignatures += new TSBPGPSignaturesEvent(sbbHelper.onSignatures);

                //============== create byte[] to new memory stream ===============
                System.IO.MemoryStream inMS = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(dataS));

                // decrypt and verify the input stream                
                pgpReader.DecryptAndVerify(inMS, 0);

                // refuse input whose signature is missing or does not verify against the verify key
                if (!sbbHelper.signaturesValidB)
                    throw new System.Exception(@"decryptAndVerify: signature missing or invalid");

                // This is the buffer filled through onCreateOutputStream. It is empty if the
                // reader never requested an output stream.
                System.IO.MemoryStream outMS = sbbHelper.outputMS;
                System.String outMSString = System.Text.Encoding.UTF8.GetString(outMS.ToArray());

                //============== close memory stream ===============
                inMS.Close();
                outMS.Close();

                if (gLogL.IsDebugEnabled)
                {
                    gLogL.Debug(@"decryptAndVerify: return: " + outMSString);
                    gLogL.Debug(@"decryptAndVerify: exit");                    
                }

                // return the decrypted and verified output
                return outMSString;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }            
        }

        /// <summary>
        /// Gives the PGP reader one in-memory output stream that the caller can read after
        /// decryption, and keeps whether the reader found the input's signatures valid.
        /// </summary>
        private class SecureBlackBoxHelper
        {
            public System.IO.MemoryStream outputMS = null;            
            public bool signaturesValidB = false;

            public SecureBlackBoxHelper()
            {
                this.outputMS = new System.IO.MemoryStream();
            }

            // needed by pgpReader.OnCreateOutputStream
            public void onCreateOutputStream(object sender, System.String filename, System.DateTime timeStamp, ref System.IO.Stream stream, ref bool freeOnExit)
            {
                if (gLogL.IsDebugEnabled)
                    gLogL.Debug(@"onCreateOutputStream: entry");

                try
                {
                    // The same stream is returned on every request, so all output accumulates in
                    // one buffer.
                    stream = this.outputMS;
                    // do not close the output stream
                    freeOnExit = false;
                }
                catch (System.Exception ex)
                {
                    gLogL.Warn(@"onCreateOutputStream: " + ex.Message);
                }

                if (gLogL.IsDebugEnabled)
                    gLogL.Debug(@"onCreateOutputStream: exit");                
            }

            // needed by pgpReader.OnSignatures: valid only when there are signatures and each verifies
            public void onSignatures(object sender, TElPGPSignature[] signatures, TSBPGPSignatureValidity[] validities)
            {
                signaturesValidB = (validities.Length > 0);
                foreach (TSBPGPSignatureValidity validity in validities)
                    if (validity != TSBPGPSignatureValidity.svValid)
                        signaturesValidB = false;
            }
        }

        /// <summary>
        /// Runs before each signature is created during key generation. It adds expiration and
        /// signer-ID subpackets and fills them from the static fields.
        /// </summary>
        private static void beforeSignEvent(System.Object sender, TElPGPSignature sig, System.Object subject)
        {
            if (gLogL.IsDebugEnabled)
                gLogL.Debug(@"beforeSignEvent: entry");                       

            // A count of zero means the subpacket is absent, so it is added only once.
            if (sig.GetExtensionCount(TSBPGPSignatureExtension.seExpirationTime) == 0)
            {
                sig.AddExtension(TSBPGPSignatureExtension.seExpirationTime, true, false);

                if (gLogL.IsDebugEnabled)
                    gLogL.Debug(@"beforeSignEvent: add expiration time subpacket");                            
            }

            if (sig.GetExtensionCount(TSBPGPSignatureExtension.seSignerUserID) == 0)
            {
                sig.AddExtension(TSBPGPSignatureExtension.seSignerUserID, true, false);

                if (gLogL.IsDebugEnabled)
                    gLogL.Debug(@"beforeSignEvent: add signer userid subpacket");                                            
            }

            // Values come from the most recent generateKey call.
            sig.ExpirationTime = nSignatureValidity;
            sig.SignerUserID = signatureSignerUserId;

            if (gLogL.IsDebugEnabled)
            {                    
                gLogL.Debug(@"beforeSignEvent: creation: " + sig.CreationTime.ToString() + @",expiration: " + sig.ExpirationTime.ToString() + @",signer userid: " + sig.SignerUserID);
                gLogL.Debug(@"beforeSignEvent: exit");                        
            }
        }
    }
}
