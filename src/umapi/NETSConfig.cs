namespace com.torrinex.enets2.transaction.umapi
{
    using log4net;
    using System;
    using System.Collections;
    using System.Xml;

    /// <summary>
    /// Class to load all the configurable parameters from NETSConfig.xml
    /// </summary>
    public class NETSConfig
    {
        /// <summary>
        /// The file name is appended directly to Merchant.NETSConfigDirectoryS, so that directory
        /// value must end with a path separator.
        /// </summary>
        private static string configFile = "NETSConfig.xml";
        private static string KEY_FILENAME = "umapikey.dat";

        // Hashtable for holding configurable parameter
        private static System.Collections.Hashtable configHT = null;

        // shared lock so that only one thread reads the NETSConfig.xml file
        private static readonly object configLock = new object();

        /// <summary>
        /// To initialize all the configurable parameters
        /// </summary>
        public static void init()
        {
            // add another lock to make sure that configHT has been instantiated
            // and no other threads waiting for lock are going to re-read the NETSConfig.xml file again
            lock (configLock)
            {
                // Checked again inside the lock so that threads queued behind the first caller
                // find the table already built and do not reload the file.
                if (configHT == null)
                {
                    // The table is built here and assigned to the field only when loading and
                    // validation finish. If they throw, the next call runs init again.
                    System.Collections.Hashtable configHT = new System.Collections.Hashtable();

                    // Create an XML document object and load the NETSConfig.xml
                    System.Xml.XmlDocument configXml = new System.Xml.XmlDocument();
                    try
                    {                        
                        if (Merchant.NETSConfigDirectoryS != null)
                            configXml.Load(Merchant.NETSConfigDirectoryS + configFile);
                        else
                            configXml.Load(configFile);

                        if ((configXml == null))
                            throw new System.Exception("Error reading configuration. See stack dump.");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }

                    // get the "config" element from the root
                    XmlElement xmlElem = configXml.DocumentElement;
                    XmlNode rootNode = xmlElem.SelectSingleNode(@"/config");
                    // SelectSingleNode returns null when the root element is not <config>, and
                    // this line then throws a NullReferenceException.
                    if (rootNode.HasChildNodes)
                    {
                        // store all the parameters in the Hashtable
                        for (int i = 0; i < rootNode.ChildNodes.Count; ++i)
                        {
                            // Each direct child of <config> is stored under its element name as
                            // plain InnerText. A repeated element name keeps the last value.
                            configHT[rootNode.ChildNodes[i].Name] = rootNode.ChildNodes[i].InnerText;
                        }
                    }

                    String usePGPS = (string)configHT[@"usePGP"];
                    if (((usePGPS == null)) || (usePGPS.Trim().Equals(@"")))
                        throw new System.Exception("<usePGP> cannot be empty or null");

                    // Case-insensitive check, so "TRUE" or "False" are accepted here.
                    if ((!(usePGPS.ToLower().Equals("true"))) && (!(usePGPS.ToLower().Equals("false"))))
                        throw new System.Exception("<usePGP> must be either true or false.");

                    String merchPrivKeyS = (string)configHT[@"merchPrivKey"];
                    if (((merchPrivKeyS == null)) || (merchPrivKeyS.Trim().Equals(@"")))
                        throw new System.Exception("<merchPrivKey> cannot be empty or null");

                    String merchKeyPassS = (string)configHT[@"merchKeyPass"];
                    if (((merchKeyPassS == null)) || (merchKeyPassS.Trim().Equals(@"")))
                        throw new System.Exception("<merchKeyPass> cannot be empty or null");

                    String netsPubKeyS = (string)configHT[@"netsPubKey"];
                    if (((netsPubKeyS == null)) || (netsPubKeyS.Trim().Equals(@"")))
                        throw new System.Exception("<netsPubKey> cannot be empty or null");

                    String payURLS = (string)configHT[@"payURL"];
                    if (((payURLS == null)) || (payURLS.Trim().Equals(@"")))
                        throw new System.Exception("<payURL> cannot be empty or null");

                    // Any value starting with "https" also starts with "http", so the first test
                    // alone decides the outcome.
                    if ((!(payURLS.StartsWith(@"http"))) && (!(payURLS.StartsWith(@"https"))))
                        throw new System.Exception("<payURL> must start with 'http' or 'https'");

                    String queryURLS = (string)configHT[@"queryURL"];
                    if (((queryURLS == null)) || (queryURLS.Trim().Equals(@"")))
                        throw new System.Exception("<queryURL> cannot be empty or null");

                    if ((!(queryURLS.StartsWith(@"http"))) && (!(queryURLS.StartsWith(@"https"))))
                        throw new System.Exception("<queryURL> must start with 'http' or 'https'");

                    String useProxyS = (string)configHT[@"useProxy"];
                    if (((useProxyS == null)) || (useProxyS.Trim().Equals(@"")))
                        throw new System.Exception("<useProxy> cannot be empty or null");

                    if ((!(useProxyS.ToLower().Equals("true"))) && (!(useProxyS.ToLower().Equals("false"))))
                        throw new System.Exception("<useProxy> must be either true or false.");

                    // Proxy host and port are required only when useProxy is "true", in any case.
                    if (useProxyS.ToLower().Equals("true"))
                    {
                        String proxyHostS = (string)configHT[@"proxyHost"];
                        if (((proxyHostS == null)) || (proxyHostS.Trim().Equals(@"")))
                            throw new System.Exception("<proxyHost> cannot be empty or null");

                        String proxyPortS = (string)configHT[@"proxyPort"];
                        if (((proxyPortS == null)) || (proxyPortS.Trim().Equals(@"")))
                            throw new System.Exception("<proxyPort> cannot be empty or null");
                    }

                    // A missing <encryption> element is read as false.
                    String encryptionS = (string)configHT[@"encryption"];                        
                    if ((encryptionS != null) && encryptionS.Equals("true")) {
                        String configPathS = (string)configHT[@"configPath"];
                        if ((configPathS == null) || (configPathS.Trim().Equals(""))) {
                            throw new System.Exception("<configPath> cannot be empty or null");
                        }                        

                        // A backslash separator is appended so the key file name joins onto the
                        // directory.
                        if (!configPathS.EndsWith("\\")) {
                            configPathS = configPathS + "\\";
                        }

                        String keyFilenameS = configPathS + KEY_FILENAME;                        
                        // Overwrites the encrypted merchKeyPass in the table, so later get() calls
                        // return the decrypted passphrase. The value decrypted is the one read and
                        // validated above.
                        configHT[@"merchKeyPass"] = com.torrinex.enets2.transaction.util.Encryptor.decryptMessage(keyFilenameS, merchKeyPassS);

                        if (useProxyS.ToLower().Equals("true")) {
                            String proxyPasswordS = (string)configHT[@"proxyPassword"];
                            // A missing or blank proxy password is left as it is rather than
                            // decrypted.
                            if ((proxyPasswordS != null) && !(proxyPasswordS.Trim().Equals(""))) {
                                configHT[@"proxyPassword"] = com.torrinex.enets2.transaction.util.Encryptor.decryptMessage(keyFilenameS, proxyPasswordS);
                            }
                        }                        
                    }

                    NETSConfig.configHT = configHT;
                }
            }
        }

        /// <returns>The configurable value for the given key.</returns>
        public static System.String get(System.String key)
        {
            // Make sure the Hashtable has been initialized. Otherwise read from NETSConfig.xml
            if (configHT == null)
                init();

            // return the value in Hashtable according to the key
            if (configHT[key] != null)
                return (System.String)configHT[key];
            else
                return null;
        }
    }
}
