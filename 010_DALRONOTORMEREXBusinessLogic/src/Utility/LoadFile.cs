/*
 * Loads and saves design data as JSON held in repositories. Load(fileName) fetches a stored record
 * and hands its JSON string to Load<T>, which calls DeserializeJson. DeserializeJson parses the
 * text into the DTO that matches the requested type and maps it to that type with AutoMapper. On
 * the load path, failures are logged or swallowed, and the caller gets null or default instead of
 * an exception. The longer Save serializes an object into the XML property of the
 * SerializedContent.Instance envelope, adds design metadata and global settings, and then adds or
 * updates a design record, letting exceptions propagate.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using Newtonsoft.Json;
    using DALRONO.TORMEREX.BusinessLogic.DTO;
    using DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment;
    using DALRONO.TORMEREX.BusinessLogic.DTO.CBP;
    using DALRONO.TORMEREX.BusinessLogic.DTO.Converters;
    using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry;
    using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
    using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.ShearDowels;
    using DALRONO.TORMEREX.BusinessLogic.DTO.SoffitOfDeckMember;
    using DALRONO.TORMEREX.Core;
    using DALRONO.TORMEREX.DataAccess;
    using DALRONO.TORMEREX.DataAccess.Entities;
    using DALRONO.TORMEREX.DataAccess.IRepository;
    using DALRONO.TORMEREX.DataAccess.LookupServices;
    using DALRONO.TORMEREX.DataAccess.Repository;
    using DALRONO.TORMEREX.Logging;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
    using global::BusinessObjects.BusinessObjects;

    /// <summary>
    /// Utility class to load and save objects as JSON
    /// </summary>
    public class LoadFile
    {
        /// <summary>
        /// The mutex save file
        /// </summary>
        private readonly Mutex mutexSaveFile = new Mutex(false, "SaveFileMutex");

        /// <summary>
        /// Resolved once in the constructor and used by Load and DeserializeJson to report caught
        /// exceptions.
        /// </summary>
        private IApplicationLogger applicationLogger;

        public LoadFile()
        {
            // The field has no initializer, so on a new instance this branch runs and fetches the
            // logger from the ServiceLocator.
            if (applicationLogger == null)
            {
                applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }
        }

        /// <summary>
        /// Loads the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public SerializedContent Load(string fileName)
        {
            // Stays null if any step below throws, so callers must handle a null result.
            SerializedContent serializedData = null;
            try
            {
                var analyticsRepository = new AnalyticsRepository();
                // fileName is used as the lookup key for the stored record, and only its
                // JsonDataString is read; if no record comes back, the member access throws and
                // the catch below logs it.
                JsonData data = analyticsRepository.GetJsonData(fileName);
                serializedData = this.Load<SerializedContent>(data.JsonDataString);
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the method returns null without waiting for the
                // log write.
                this.applicationLogger.ErrorAsync("Error in LoadFile Load Method ", ex);
            }

            return serializedData;
        }

        /// <summary>
        /// Load the Object from the JSON content.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsoncontent"></param>
        /// <returns></returns>
        public T Load<T>(string jsoncontent)
        {
            // Returned unchanged if DeserializeJson throws: null for reference types, zero or
            // empty for value types.
            T objResult = default(T);
            try
            {
                // DeserializeJson already catches and logs its own errors, so this catch only sees
                // exceptions thrown outside that try, and it discards them without logging.
                objResult = this.DeserializeJson<T>(jsoncontent);
            }
            catch (Exception)
            {
            }

            return objResult;
        }

        /// <summary>
        /// Deserialize Json Content
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsoncontent"></param>
        /// <returns></returns>
        public T DeserializeJson<T>(string jsoncontent)
        {
            T objResult = default(T);
            try
            {
                // Settings are rebuilt on each call. Ignoring nulls leaves the DTO's own default
                // where the JSON has null, and ignoring missing members skips JSON properties the
                // DTO lacks instead of failing. The two converters handle the point and
                // anchor-point types.
                JsonSerializerSettings settings = new JsonSerializerSettings()
                {
                    Converters = new List<JsonConverter>
                    {
                        new DTO.Point3DConverter(),
                        new DTO.Converters.AnchorPointDTOConverter(),
                    },
                    NullValueHandling = NullValueHandling.Ignore,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                };

                // The branch is chosen by the simple type name only, so the namespace of T plays
                // no part. Each case parses into a DTO and then maps that DTO to T.
                switch (typeof(T).Name)
                {
                    // The whole saved envelope, whose XML property holds the design object's own
                    // JSON, as produced by the longer Save below.
                    case nameof(SerializedContent):
                        SerializedContentDTO serializedData = JsonConvert.DeserializeObject<SerializedContentDTO>(jsoncontent, settings);
                        objResult = AutoMapperConfiguration.Mapper.Map<T>(serializedData);

                        break;
                    case nameof(RectangularSlabBusinessObject):
                        RectangularSlabBusinessObjectDTO rectangularSlabBusinessObjectDTO = JsonConvert.DeserializeObject<RectangularSlabBusinessObjectDTO>(jsoncontent.ToString(), settings);

                        objResult = AutoMapperConfiguration.Mapper.Map<T>(rectangularSlabBusinessObjectDTO);

                        break;
                    case nameof(CMUWallBusinessObject):
                        CMUWallBusinessObjectDTO cmuWallBusinessObjectDTO = JsonConvert.DeserializeObject<CMUWallBusinessObjectDTO>(jsoncontent.ToString(), settings);

                        // Whatever the JSON held for this property is replaced with the infinity
                        // sign before mapping, so a saved value never survives a load.
                        cmuWallBusinessObjectDTO.FixtureEdgeXM = "∞";

                        objResult = AutoMapperConfiguration.Mapper.Map<T>(cmuWallBusinessObjectDTO);

                        break;
                    case nameof(BaseMountedBusinessObject):
                        BaseMountedBusinessObjectDTO baseMountedBusinessObject = JsonConvert.DeserializeObject<BaseMountedBusinessObjectDTO>(jsoncontent.ToString(), settings);

                        objResult = AutoMapperConfiguration.Mapper.Map<T>(baseMountedBusinessObject);

                        break;
                    case nameof(SoffitOfDeckMemberBusinessObject):
                        SoffitOfDeckMemberBusinessObjectDTO soffitOfDeckMemberBusinessObjectDTO = JsonConvert.DeserializeObject<SoffitOfDeckMemberBusinessObjectDTO>(jsoncontent.ToString(), settings);

                        objResult = AutoMapperConfiguration.Mapper.Map<T>(soffitOfDeckMemberBusinessObjectDTO);

                        break;
                    case nameof(LapSpliceBusinessObject):
                        LapSpliceBusinessObjectDTO lapData = JsonConvert.DeserializeObject<LapSpliceBusinessObjectDTO>(jsoncontent.ToString(), settings);

                        objResult = AutoMapperConfiguration.Mapper.Map<T>(lapData);

                        break;
                    case nameof(ShearDowelsBusinessObject):
                        ShearDowelsBusinessObjectDTO shearDowelsData = JsonConvert.DeserializeObject<ShearDowelsBusinessObjectDTO>(jsoncontent.ToString(), settings);
                        objResult = AutoMapperConfiguration.Mapper.Map<T>(shearDowelsData);

                        break;
                    case nameof(SpecialMomentFrameBusinessObject):
                        DTO.PIR.SpecialMomentFrames.SpecialMomentFrameBusinessObjectDTO specialMomentFrameData = JsonConvert.DeserializeObject<DTO.PIR.SpecialMomentFrames.SpecialMomentFrameBusinessObjectDTO>(jsoncontent.ToString(), settings);
                        objResult = AutoMapperConfiguration.Mapper.Map<T>(specialMomentFrameData);

                        break;
                    case nameof(SpecialStructuralWallBusinessObject):
                        DTO.PIR.SpecialStructuralWalls.SpecialStructuralWallBusinessObjectDTO specialStructuralWallData = JsonConvert.DeserializeObject<DTO.PIR.SpecialStructuralWalls.SpecialStructuralWallBusinessObjectDTO>(jsoncontent.ToString(), settings);
                        objResult = AutoMapperConfiguration.Mapper.Map<T>(specialStructuralWallData);

                        break;
                    case nameof(StarterBarBusinessObject):
                        DTO.PIR.StarterBars.StarterBarBusinessObjectDTO starterBarsData = JsonConvert.DeserializeObject<DTO.PIR.StarterBars.StarterBarBusinessObjectDTO>(jsoncontent.ToString(), settings);
                        objResult = AutoMapperConfiguration.Mapper.Map<T>(starterBarsData);

                        break;

                    // Any T that matches no case reaches here and returns default unless it is an
                    // ObservableCollection of AnchorData.
                    default:
                        // if the object is observable collection of anchordata
                        if (typeof(T).Name == typeof(ObservableCollection<>).Name)
                        {
                            // The open generic's name, ObservableCollection`1, matches any closed
                            // ObservableCollection, so the element type is checked separately by
                            // its simple name.
                            if (typeof(T).GenericTypeArguments[0].Name == nameof(AnchorData))
                            {
                                ObservableCollection<AnchorDataDTO> anchorDataDTO = JsonConvert.DeserializeObject<ObservableCollection<AnchorDataDTO>>(jsoncontent.ToString(), settings);

                                objResult = AutoMapperConfiguration.Mapper.Map<T>(anchorDataDTO);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged without rethrowing, so the method returns whatever objResult held when
                // the exception occurred, usually default.
                applicationLogger.ErrorAsync("Error in LoadFile DeserializeJson Method ", ex);
            }

            return objResult;
        }

        /// <summary>
        /// Saves the specified object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        public void Save<T>(T obj, string fileName)
        {
            try
            {
                this.mutexSaveFile.WaitOne();
            }
            finally
            {
                this.mutexSaveFile.ReleaseMutex();
            }
        }

        /// <summary>
        /// Saves the specified object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="presets">The presets to save.</param>
        /// <param name="designName">Name of the design.</param>
        public string Save<T>(T obj, string fileName, DesignPresets presets, string designName, string designType, bool isFileNamed = false, int saveTypeValue = 3)
        {
            // Fields set below are written onto the object returned by SerializedContent.Instance,
            // so they remain on it after the method returns.
            SerializedContent serContent = SerializedContent.Instance;
            try
            {
                // obj is serialized with default settings, without the converters used when
                // loading, and indented. The resulting string is stored in the XML property and is
                // also the return value.
                string serializedString = Newtonsoft.Json.JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented);
                serContent.DesignType = designType;
                serContent.DesignName = designName;
                serContent.XML = serializedString;
                serContent.Presets = presets;
                // The custom-anchor flag and design unit come from Globals.Default at save time,
                // not from obj.
                serContent.IsCustomAnchor = Globals.Default.IsCustomAnchorActive;
                serContent.DesignUnitValue = Globals.Default.ToCurrentDesignUnit;
                // Only the value 1 gives "Imperial"; any other value, such as 0 or 2, gives
                // "Metric".
                serContent.DesignUnitName = serContent.DesignUnitValue == 1 ? "Imperial" : "Metric";

                // The envelope, now holding the nested JSON string, is serialized again, so the
                // stored record contains the design JSON as an escaped string inside the outer
                // JSON.
                string serContentString = Newtonsoft.Json.JsonConvert.SerializeObject(serContent, Newtonsoft.Json.Formatting.Indented);

                var repository = new JsonDataRepository(false);
                // A new record is added when the design is not yet named or when saveTypeValue is
                // 2. For example, isFileNamed false with the default saveTypeValue 3 adds;
                // isFileNamed true with 3 updates by designName; isFileNamed true with 2 adds.
                if (!isFileNamed || saveTypeValue == 2)
                {
                    repository.AddJsonData(serContentString, designName, "User", "User");
                }
                else
                {
                    repository.UpdateDesign(designName, serContentString, "User", "User");
                }
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace, so unlike the load methods,
                // serialization or repository failures reach the caller.
                throw;
            }

            // Returns only the inner serialized object, not the envelope string that was written
            // to the repository.
            return serContent.XML;
        }
    }
}
