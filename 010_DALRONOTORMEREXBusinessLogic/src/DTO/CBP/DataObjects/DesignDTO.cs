/*
 * Gathers all parts of one design into a single object, with one sub-DTO per part plus error
 * lists, messages and output, and supports building it fresh or copying it. Both constructors
 * register OnErrorsandWarningsReceived with Messenger.Default under the key
 * "CBPErrorsandWarningMessages", so a collection sent on that key replaces ErrorsAndWarnings on
 * the registered instance. The copy constructor rebuilds each part through that part's own copy
 * constructor and puts the error data into new containers. ConvertToListOfLists is a standalone
 * helper that turns a 2-D array into nested lists.
 */
using AutoMapper;
using MoreLinq;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class DesignDTO
    {
        public DesignDTO()
        {
            this.Anchor = new AnchorDTO();
            this.Member = new MemberDTO();
            this.Details = new DetailsDTO();
            this.Fixture = new FixtureDTO();
            this.Actions = new ActionsDTO();
            this.Geometry = new GeometryDTO();
            this.Enviroment = new EnviromentDTO();
            this.Attachment = new AttachmentDTO();
            this.Reinforcement = new ReinforcementDTO();
            this.Equipment = new EquipmentDTO();
            this.ErrorMessage = new ErrorMessagesDTO();
            this.PresentationProperties = new PresentationPropertiesDTO();
            // The key is unregistered before this instance's handler is added, so the handler left
            // on the key is the one from the most recently constructed DesignDTO.
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register<ObservableCollection<WarningsDTO>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Parts are rebuilt through their own copy constructors; the ones shown here throw
        /// ArgumentNullException when the source's part is null, while OUTPUT, Errorskeys and
        /// ErrorsParametersList are null-checked here and stay null.
        /// </summary>
        public DesignDTO(DesignDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Anchor = new AnchorDTO(source.Anchor);
            this.Member = new MemberDTO(source.Member);
            this.Actions = new ActionsDTO(source.Actions);
            this.Fixture = new FixtureDTO(source.Fixture);
            this.Details = new DetailsDTO(source.Details);
            this.Geometry = new GeometryDTO(source.Geometry);
            this.Enviroment = new EnviromentDTO(source.Enviroment);
            this.Attachment = new AttachmentDTO(source.Attachment);
            this.Reinforcement = new ReinforcementDTO(source.Reinforcement);
            this.Equipment = new EquipmentDTO(source.Equipment);
            this.ErrorMessage = new ErrorMessagesDTO(source.ErrorMessage);
            this.PresentationProperties = new PresentationPropertiesDTO(source.PresentationProperties);
            this.CanContinueCalculations = source.CanContinueCalculations;
            // Errors must be non-null on the source, or this list copy throws; a null Errorskeys or
            // ErrorsParametersList stays null in the copy.
            this.Errors = new List<string>(source.Errors);
            this.Errorskeys = source.Errorskeys != null ? new List<string>(source.Errorskeys) : null;
            // The dictionary is new, but each List<string> value is the same object as in the
            // source, so editing one parameter list changes it in both designs.
            this.ErrorsParametersList = source.ErrorsParametersList != null ? new Dictionary<string, List<string>>(source.ErrorsParametersList) : null;
            this.IsDesignValid = source.IsDesignValid;
            // A null ErrorsAndWarnings on the source becomes an empty collection; otherwise the
            // new collection holds the same WarningsDTO objects, not copies of them.
            this.ErrorsAndWarnings = new ObservableCollection<WarningsDTO>();
            foreach (var wd in source.ErrorsAndWarnings ?? new ObservableCollection<WarningsDTO>())
            {
                this.ErrorsAndWarnings.Add(wd);
            }
            this.OUTPUT = source.OUTPUT != null ? new OutputDTO(source.OUTPUT) : null;


            // The copy takes the key over the same way the default constructor does.
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register<ObservableCollection<WarningsDTO>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Stores the received collection itself rather than its items, so the design and the
        /// sender then share one collection object.
        /// </summary>
        private void OnErrorsandWarningsReceived(ObservableCollection<WarningsDTO> obj)
        {
            this.ErrorsAndWarnings = obj;
        }

        public AnchorDTO Anchor { get; set; }
        public MemberDTO Member { get; set; }
        public ActionsDTO Actions { get; set; }
        public FixtureDTO Fixture { get; set; }
        public DetailsDTO Details { get; set; }
        public GeometryDTO Geometry { get; set; }
        public EnviromentDTO Enviroment { get; set; }
        public AttachmentDTO Attachment { get; set; }
        public ReinforcementDTO Reinforcement { get; set; }
        public EquipmentDTO Equipment { get; set; }

      
        public bool CanContinueCalculations { get; set; }
        public List<string> Errorskeys { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        public ErrorMessagesDTO ErrorMessage { get; set; }
        public bool IsDesignValid { get; set; }
        public ObservableCollection<WarningsDTO> ErrorsAndWarnings { get; set; }
        public OutputDTO OUTPUT { get; set; }
        public PresentationPropertiesDTO PresentationProperties { get; set; }

        /// <summary>
        /// Copies row by row: a 2 by 3 array gives 2 lists of 3 values, with list i holding
        /// array[i, 0], array[i, 1], array[i, 2]. A zero first dimension gives an empty outer list,
        /// a zero second dimension gives empty rows, and a null array throws at GetLength.
        /// </summary>
        public static List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> converted = new List<List<double>>();
            for (int i = 0; i < array.GetLength(0); ++i)
            {
                List<double> row = new List<double>();
                for (int j = 0; j < array.GetLength(1); ++j)
                {
                    row.Add(array[i, j]);
                }
                converted.Add(row);
            }
            return converted;
        }
    }
}
