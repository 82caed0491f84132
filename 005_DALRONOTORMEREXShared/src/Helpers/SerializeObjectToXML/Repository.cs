using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.CodeDom;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
namespace DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML
{
    ///<summary>
    /// Repository is a generic class that allows for multiple objects to be passed in a method and serialized.
    ///</summary>
    public class Repository : IDisposable
    {
        /// <summary>
        /// Creates an instance of xml serialization help class
        /// </summary>
        /// 
        public Serialize Serialize { get; private set; }

        /// <summary>
        /// Creates an instance of application logger
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Creates an instance of Mutex class.
        /// Mutex class is used to synchronize access to a app setting file by multiple threads
        /// </summary>
        private Mutex mutex = new Mutex(false, "RestCallerFileMutex");
        /// <summary>
        /// Named mutexes are system-wide, so saves are serialized across processes as well as
        /// threads. Both are held by this instance until disposal.
        /// </summary>
        private Mutex mutexSaveFile = new Mutex(false, "SaveFileMutex");

        public void Dispose()
        {
            // Dispose does not close the mutex handles; they stay open until finalization.
            GC.SuppressFinalize(this);
        }

        public bool IsFipsEnabled
        {
            get
            {
                // Reflects the machine FIPS policy and selects the encryption format. A file
                // written under one setting is read with the matching branch, so changing the
                // policy changes which format DecryptProfile expects.
                return CryptoConfig.AllowOnlyFipsAlgorithms;
            }
        }

        /// <summary>
        /// Save is a generic method that allows for any type of object to be passed to it 
        /// and serializes that object using our Serialize class.
        /// </summary>
        public void Save<T>(T obj)
        {
            Save<T>(obj, Globals.Default.UserSettingsFileName);
        }

        /// <summary>
        /// Load is a generic method that reads the user settings file
        /// and deserializes its content using our Serialize class.
        /// </summary>
        public T Load<T>()
        {
            Serialize = new Serialize();
            try
            {
                string serializedContent = System.IO.File.ReadAllText(System.IO.Path.Combine(Globals.Default.AppSettingsFolderPath, Globals.Default.UserSettingsFileName));
                return this.Serialize.DeserializeObject<T>(serializedContent);
            }
            finally
            {
                this.Serialize.Dispose();
            }
        }

        /// <summary>
        /// Save is a generic method that allows for a genric object to be passed to it 
        /// and serializes that object using our Serialize class and saves it to the specified path
        /// </summary>
        public void Save<T>(T obj, string fileName)
        {
            Serialize = new Serialize();
            try
            {
                // WaitOne without a timeout blocks until the mutex is free and then returns true;
                // the finally block releases it, so every exit from the try must come after the
                // wait.
                if (mutexSaveFile.WaitOne())
                {
                    string serializedContent = this.Serialize.SerializeObject<T>(obj);
                    System.IO.File.WriteAllText(System.IO.Path.Combine(Globals.Default.AppSettingsFolderPath, fileName), serializedContent);
                }
            }
            finally
            {
                this.Serialize.Dispose();
                mutexSaveFile.ReleaseMutex();
            }
        }

        /// <summary>
        /// Additional method overload for saving a serialized class object alongwith values of
        /// some presets for corrresponding saved class object.
        /// The serialized class object resides in XML element "XML" in the serialized class object to be saved 
        /// along with the preset values.
        /// </summary>
        public string Save<T>(T obj, string fileName, DesignPresets presets, string designName, string designType)
        {
            // SerializedContent is a shared singleton, so concurrent calls overwrite each other's
            // fields before serialization.
            SerializedContent content = SerializedContent.Instance;
            this.Serialize = new Serialize();
            try
            {
                //Serialize generic object.
                string serializedXmlContent = this.Serialize.SerializeObject<T>(obj);

                //Store design type, name and serialized object.
                content.DesignType = designType;
                content.DesignName = designName;
                content.XML = serializedXmlContent;

                //Store presets.
                content.Presets = presets;

                //Save bool for custom anchor.
                content.IsCustomAnchor = Globals.Default.IsCustomAnchorActive;

                //Save design unit info.
                content.DesignUnitValue = Globals.Default.ToCurrentDesignUnit;
                // DesignUnitValue 1 is stored as "Imperial" and any other value as "Metric".
                content.DesignUnitName = content.DesignUnitValue == 1 ? "Imperial" : "Metric";

                //Save to output.
                serializedXmlContent = this.Serialize.SerializeObject<SerializedContent>(content);
                System.IO.File.WriteAllText(System.IO.Path.Combine(Globals.Default.AppSettingsFolderPath, fileName), serializedXmlContent);

            }
            finally
            {
                this.Serialize.Dispose();
            }
            // Returns the inner serialized object, not the wrapper written to the file.
            return content.XML;
        }

        /// <summary>
        /// Serializes any type of object using our Serialize class and returns the serialized content.
        /// </summary>
        public string SerializeToXml<T>(T obj)
        {
            var serialize = new Serialize();
            try
            {
                return serialize.SerializeObject<T>(obj);
            }
            finally
            {
                serialize.Dispose();
            }
        }

        /// <summary>
        /// Load reads the file at the given path and deserializes it into a "SerializedContent" object.
        /// The saved object could have been the output of the "Save" method above.
        /// </summary>
        public SerializedContent Load(string fileName)
        {
            Serialize = new Serialize();
            SerializedContent item = null;
            try
            {
                // This overload takes a full path, while the other Load and the Save overloads
                // combine the file name with AppSettingsFolderPath.
                string serializedContent = System.IO.File.ReadAllText(fileName);
                item = this.Serialize.DeserializeObject<SerializedContent>(serializedContent);
            }
            finally
            {
                this.Serialize.Dispose();
            }

            return item;
        }

        /// <summary>
        /// Load is a generic method that allows for a class to be passed to it and that class gets returned from the method.
        /// This method is used to deserialize the Xml Content of a serialized class object.
        /// serializedXmlContent variable of "SerializedContent" class is the xml output of "Save" method.
        /// </summary>
        /// <typeparam name="T">the class Type, of "SerializedContent.XML", based on the user selection of Anchor type.</typeparam>
        /// <param name="xmlContent">the xml Content of "SerializedContent.XML", which is required to be deserialized.</param>
        /// <returns></returns>
        public T Load<T>(string xmlContent)
        {
            Serialize = new Serialize();
            T item = default;
            try
            {
                // When the retry also fails, default(T) is returned and nothing is thrown, so
                // callers have to check for null.
                item = this.Serialize.DeserializeObject<T>(xmlContent);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error while loading the file, so trying to convert the file : ", ex);
                // Older files carry nil for these non-nullable fields; replacing the nil with 0
                // lets deserialization continue. Only these exact self-closing forms are matched.
                if (xmlContent.Contains("<ThicknessWebM xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<ThicknessWebM xsi:nil=\"true\" />", "<ThicknessWebM>0</ThicknessWebM>");
                }
                if (xmlContent.Contains("<ThicknessFlangeM xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<ThicknessFlangeM xsi:nil=\"true\" />", "<ThicknessFlangeM>0</ThicknessFlangeM>");
                }
                if (xmlContent.Contains("<KM xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<KM xsi:nil=\"true\" />", "<KM>0</KM>");
                }
                if (xmlContent.Contains("<K1M xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<K1M xsi:nil=\"true\" />", "<K1M>0</K1M>");
                }
                if (xmlContent.Contains("<DiameterOutsideM xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<DiameterOutsideM xsi:nil=\"true\" />", "<DiameterOutsideM>0</DiameterOutsideM>");
                }
                if (xmlContent.Contains("<DiameterInsideM xsi:nil=\"true\" />"))
                {
                    xmlContent = xmlContent.Replace("<DiameterInsideM xsi:nil=\"true\" />", "<DiameterInsideM>0</DiameterInsideM>");
                }
                try
                {
                    item = this.Serialize.DeserializeObject<T>(xmlContent);
                }
                catch (Exception retryEx)
                {
                    applicationLogger.ErrorAsync($"Error while loading the converted file : ", retryEx);
                }
            }
            finally
            {
                this.Serialize.Dispose();
            }
            return item;
        }

        /// <summary>
        /// To get RSA key when FIPS is Enabled
        /// </summary>
        /// <returns></returns>
        private RSACryptoServiceProvider GetRSAKeyFipsEnabled()
        {
            // Create a new instance of the RSACryptoServiceProvider class
            // and automatically create a new key-pair.
            CspParameters cspParams = new CspParameters();
            // The key pair persists in the machine key store under this container, so files stay
            // decryptable across runs only while the same container name is chosen.
            cspParams.KeyContainerName = "BrateRio_RSA_KEY";
            cspParams.Flags = CspProviderFlags.UseMachineKeyStore;
            RSACryptoServiceProvider RSAalg = null;
            try
            {
                RSAalg = new RSACryptoServiceProvider(cspParams);
            }
            catch (Exception)
            {
                applicationLogger.InfoAsync($"Error in deafult KeyContainerName");
                // Each fallback name creates a different key; data encrypted under one container
                // cannot be decrypted with a key picked from another.
                cspParams.KeyContainerName = "BrateRio_RSA_KEY1";
                try
                {
                    RSAalg = new RSACryptoServiceProvider(cspParams);
                }
                catch (Exception)
                {
                    applicationLogger.InfoAsync($"Error in first KeyContainerName");
                    cspParams.KeyContainerName = "BrateRio_RSA_KEY2";
                    try
                    {
                        RSAalg = new RSACryptoServiceProvider(cspParams);
                    }
                    catch (Exception)
                    {
                        applicationLogger.InfoAsync($"Error in second KeyContainerName");
                        cspParams.KeyContainerName = "BrateRio_RSA_KEY3";
                        try
                        {
                            RSAalg = new RSACryptoServiceProvider(cspParams);
                        }
                        catch (Exception)
                        {
                            applicationLogger.InfoAsync($"Error in third KeyContainerName");
                            cspParams.KeyContainerName = "BrateRio_RSA_KEY4";
                            try
                            {
                                RSAalg = new RSACryptoServiceProvider(cspParams);
                            }
                            catch (Exception)
                            {
                                applicationLogger.InfoAsync($"Error in fourth KeyContainerName");
                            }

                        }
                    }
                }
            }

            // Null when all five containers fail; the encrypt or decrypt call then receives null.
            return RSAalg;
        }

        /// <summary>
        /// To get RSA key when FIPS is Disabled
        /// </summary>
        /// <returns></returns>
        private RSA GetRSAKeyFipsDisabled()
        {
            // Create a new instance of the RSACryptoServiceProvider class
            // and automatically create a new key-pair.
            CspParameters cspParams = new CspParameters();
            // No UseMachineKeyStore flag here, so this key lives in the user store and is separate
            // from the FIPS-enabled key even though the container name is the same.
            cspParams.KeyContainerName = "BrateRio_RSA_KEY";
            RSA RSAalg = null;
            try
            {
                RSAalg = new RSACryptoServiceProvider(cspParams);
            }
            catch (Exception)
            {
                applicationLogger.InfoAsync($"Error in deafult KeyContainerName");
                cspParams.KeyContainerName = "BrateRio_RSA_KEY1";
                try
                {
                    RSAalg = new RSACryptoServiceProvider(cspParams);
                }
                catch (Exception)
                {
                    applicationLogger.InfoAsync($"Error in first KeyContainerName");
                    cspParams.KeyContainerName = "BrateRio_RSA_KEY2";
                    try
                    {
                        RSAalg = new RSACryptoServiceProvider(cspParams);
                    }
                    catch (Exception)
                    {
                        applicationLogger.InfoAsync($"Error in second KeyContainerName");
                        cspParams.KeyContainerName = "BrateRio_RSA_KEY3";
                        try
                        {
                            RSAalg = new RSACryptoServiceProvider(cspParams);
                        }
                        catch (Exception)
                        {
                            applicationLogger.InfoAsync($"Error in third KeyContainerName");
                            cspParams.KeyContainerName = "BrateRio_RSA_KEY4";
                            try
                            {
                                RSAalg = new RSACryptoServiceProvider(cspParams);
                            }
                            catch (Exception)
                            {
                                applicationLogger.InfoAsync($"Error in fourth KeyContainerName");
                            }

                        }
                    }
                }
            }
            return RSAalg;
        }


        /// <summary>
        /// Encrypt and Serialize a generic object using our Serialize class.
        /// </summary>
        public void EncryptProfile<T>(T obj, string filePath, string rootElement)
        {
            Serialize = new Serialize();
            try
            {
                string xmlContent = this.Serialize.SerializeObject<T>(obj);
                var xmldoc = new XmlDocument();

                // BOM creates an invalid parsing because Preamble Character FEFF is inserted at starting position of the string.
                // Manually removing the BOM if it is present
                string bom = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
                // Serializer output can begin with U+FEFF, which XmlDocument.LoadXml rejects as
                // content before the root.
                if (xmlContent.StartsWith(bom))
                    xmlContent = xmlContent.Remove(0, bom.Length);

                xmldoc.LoadXml(xmlContent);
                applicationLogger.InfoAsync($"EncryptXML path {filePath}, started at : {DateTime.Now}");
                if (IsFipsEnabled)
                {
                    RSACryptoServiceProvider RSAalg = GetRSAKeyFipsEnabled();
                    CryptInformation.EncryptData(xmldoc, rootElement, RSAalg);
                }
                else
                {
                    RSA RSAalg = GetRSAKeyFipsDisabled();
                    CryptInformation.EncryptXML(xmldoc, rootElement, RSAalg, "rsaKey");
                }
                applicationLogger.InfoAsync($"EncryptXML completed at : {DateTime.Now}");
                // The mutex is only taken for the file write, yet finally always releases it; an
                // exception before this line makes ReleaseMutex throw for a mutex that is not
                // owned.
                if (mutex.WaitOne())
                {
                    System.IO.File.WriteAllText(filePath, xmldoc.OuterXml);
                }
                applicationLogger.InfoAsync($"File path {filePath}, writen completed at : {DateTime.Now}");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Entered in EncryptProfile catch block: ", ex);
                throw;
            }
            finally
            {
                this.Serialize.Dispose();
                // Runs even after a rethrow, so the released mutex has to match the one acquired
                // above.
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Decrypt a file to a Generic Object.
        /// </summary>
        public T DecryptProfile<T>(string filePath)
        {
            var xmldoc = new XmlDocument();
            Serialize = new Serialize();
            try
            {
                string readText;
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
                {
                    readText = sr.ReadToEnd();
                    sr.Close();
                }
                xmldoc.LoadXml(readText);

                // The branch must match the one EncryptProfile used when the file was written,
                // because the two branches produce different encrypted XML formats.
                if (IsFipsEnabled)
                {
                    RSACryptoServiceProvider RSAalg = GetRSAKeyFipsEnabled();
                    CryptInformation.DecryptData(xmldoc, RSAalg);
                }
                else
                {
                    RSA RSAalg = GetRSAKeyFipsDisabled();
                    CryptInformation.DecryptXML(xmldoc, RSAalg, "rsaKey");
                }
                T xmlSerializedObject = this.Serialize.DeserializeObject<T>(xmldoc.OuterXml);
                applicationLogger.DebugAsync("Entered in DecryptProfile try block:");
                return xmlSerializedObject;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Entered in DecryptProfile catch block: ", ex);
                throw;
            }
            finally
            {
                this.Serialize.Dispose();
            }
        }
    }
}
