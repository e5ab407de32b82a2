using System;
using System.Linq;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace synoro.Class
{
    public static class XMLEncriptDecript
    {

        /// <summary>
        /// Encrypts the first element with the given tag name under a fresh AES-256 key, wraps that
        /// key with Alg, and replaces the element in Doc.
        /// </summary>
        public static void Encrypt(XmlDocument Doc, string ElementToEncrypt, RSA Alg)
        {
            // Check the arguments.
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (ElementToEncrypt == null)
                throw new ArgumentNullException("ElementToEncrypt");
            // These two checks test the static fields, not arguments; KeyName is public and can be
            // set to null from outside.
            if (EncryptionElementID == null)
                throw new ArgumentNullException("EncryptionElementID");
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");

            ////////////////////////////////////////////////
            // Find the specified element in the XmlDocument
            // object and create a new XmlElemnt object.
            ////////////////////////////////////////////////

            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as XmlElement;

            // Throw an XmlException if the element was not found.
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");

            }
            // Declared outside the try so the finally block can clear the key even when encryption
            // fails.
            RijndaelManaged sessionKey = null;

            try
            {
                // Create a new instance of the RijndaelManaged
                // class.  This generates a new key and initialization 
                // vector (IV).
                sessionKey = new RijndaelManaged();

                // At this point, the key was not specified.
                // The key is automatically generated when you
                // create a symmetric algorithm and the key
                // is not specified.

                // Specify a key size.
                sessionKey.KeySize = 256;

                // Create a new instance of the EncryptedXml
                // class and use it to encrypt the XmlElement
                // with the a new random symmetric key.
                EncryptedXml eXml = new EncryptedXml();

                // Encrypt the element.
                byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, sessionKey, false);

                // Construct an EncryptedData object and populate
                // it with the desired encryption information.
                EncryptedData edElement = new EncryptedData();
                // Element type pairs with the false passed to ReplaceElement below, so the whole
                // element is replaced, not only its content.
                edElement.Type = EncryptedXml.XmlEncElementUrl;
                // Must equal the DataReference URI below (without "#") so the key is linked to
                // this data.
                edElement.Id = EncryptionElementID;
                // Create an EncryptionMethod element so that the 
                // receiver knows which algorithm to use for decryption.
                edElement.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url);

                // Encrypt the session key and add it to an EncryptedKey element.
                EncryptedKey ek = new EncryptedKey();

                // false selects PKCS#1 v1.5 padding, which is why the method below declares RSA
                // 1.5; the two must match.
                byte[] encryptedKey = EncryptedXml.EncryptKey(sessionKey.Key, Alg, false);

                ek.CipherData = new CipherData(encryptedKey);

                ek.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);

                // Create a new DataReference element
                // for the KeyInfo element.  This optional
                // element specifies which EncryptedData
                // uses this key.  An XML document can have
                // multiple EncryptedData elements that use
                // different keys.
                DataReference dRef = new DataReference();

                // Specify the EncryptedData URI.
                dRef.Uri = "#" + EncryptionElementID;

                // Add the DataReference to the EncryptedKey.
                ek.AddReference(dRef);


                // Add the encrypted key to the
                // EncryptedData object.
                edElement.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));

                // Decrypt finds the RSA key by this name, so both sides must use the same KeyName.
                KeyInfoName keyInfoName = new KeyInfoName();
                keyInfoName.Value = KeyName;

                ek.KeyInfo.AddClause(keyInfoName);

                // Add the encrypted element data to the 
                // EncryptedData object.
                edElement.CipherData.CipherValue = encryptedElement;

                ////////////////////////////////////////////////
                // Replace the element from the original XmlDocument
                // object with the EncryptedData element.
                ////////////////////////////////////////////////
                EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clear the key.
                if (sessionKey != null)
                {
                    sessionKey.Clear();
                }
            }

        }

        public static void Decrypt(XmlDocument Doc, RSA Alg)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");
            // Create a new EncryptedXml object.
            EncryptedXml exml = new EncryptedXml(Doc);

            // Add a key-name mapping.
            // This method can only decrypt documents
            // that present the specified key name.
            exml.AddKeyNameMapping(KeyName, Alg);

            // Decrypt the element.
            exml.DecryptDocument();
        }

        #region Member Variables
        /// <summary>
        /// Shared by Encrypt and Decrypt; documents encrypted under one name cannot be decrypted
        /// after it changes.
        /// </summary>
        public static string KeyName = "Error";
        public static string rsaKeyContainerName = "Error_Details";
        public static int dwTypeLn = 13;
        static string EncryptionElementID = "Error_Text";
        #endregion

    }
}
