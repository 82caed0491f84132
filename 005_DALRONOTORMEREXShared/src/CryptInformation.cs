using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Encrypts what the program keeps on the user's machine: an element of an XML file (the saved
    /// profile and access token) with a fresh AES key wrapped by the given RSA key, and short texts
    /// (stored keys and dates) with the Windows data protection of the current user.
    /// </summary>
    public static class CryptInformation
    {
        private const string FipsKeyName = "rsaKeyFips";

        /// <summary>
        /// Encrypts the first element named elementName in place (RSA PKCS#1 v1.5 key transport).
        /// </summary>
        public static void EncryptXML(XmlDocument doc, string elementName, RSA rsaKey, string keyName)
        {
            EncryptElement(doc, elementName, rsaKey, keyName, false);
        }

        public static void DecryptXML(XmlDocument doc, RSA rsaKey, string keyName)
        {
            DecryptElements(doc, rsaKey, keyName);
        }

        /// <summary>
        /// The FIPS form: the AES key is wrapped with RSA-OAEP.
        /// </summary>
        public static void EncryptData(XmlDocument doc, string elementName, RSACryptoServiceProvider rsaKey)
        {
            EncryptElement(doc, elementName, rsaKey, FipsKeyName, true);
        }

        public static void DecryptData(XmlDocument doc, RSACryptoServiceProvider rsaKey)
        {
            DecryptElements(doc, rsaKey, FipsKeyName);
        }

        public static string EncryptInfo(string text)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public static string DecryptInfo(string encryptedText)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encryptedText), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }

        private static void EncryptElement(XmlDocument doc, string elementName, RSA rsaKey, string keyName, bool useOAEP)
        {
            XmlElement element = doc.GetElementsByTagName(elementName)[0] as XmlElement;
            if (element == null)
            {
                throw new XmlException("The element " + elementName + " was not found.");
            }

            using (Aes sessionKey = Aes.Create())
            {
                sessionKey.KeySize = 256;
                EncryptedXml encryptedXml = new EncryptedXml();
                EncryptedData encryptedData = new EncryptedData
                {
                    Type = EncryptedXml.XmlEncElementUrl,
                    EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url)
                };

                EncryptedKey encryptedKey = new EncryptedKey
                {
                    CipherData = new CipherData(EncryptedXml.EncryptKey(sessionKey.Key, rsaKey, useOAEP)),
                    EncryptionMethod = new EncryptionMethod(useOAEP ? EncryptedXml.XmlEncRSAOAEPUrl : EncryptedXml.XmlEncRSA15Url)
                };
                encryptedKey.KeyInfo.AddClause(new KeyInfoName(keyName));
                encryptedData.KeyInfo.AddClause(new KeyInfoEncryptedKey(encryptedKey));
                encryptedData.CipherData.CipherValue = encryptedXml.EncryptData(element, sessionKey, false);
                EncryptedXml.ReplaceElement(element, encryptedData, false);
            }
        }

        private static void DecryptElements(XmlDocument doc, RSA rsaKey, string keyName)
        {
            EncryptedXml encryptedXml = new EncryptedXml(doc);
            encryptedXml.AddKeyNameMapping(keyName, rsaKey);
            encryptedXml.DecryptDocument();
        }
    }
}
