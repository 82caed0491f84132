/*
 * Bundles one design's parts (anchor, member, fixture, actions, geometry, environment, attachment,
 * reinforcement, equipment, messages and output) with error lists and validity flags. The
 * parameterless constructor gives each part an empty instance, while the copy constructor builds
 * each part through that part's own copy constructor. Both constructors unregister the
 * "CBPErrorsandWarningMessages" key on Messenger.Default before registering
 * OnErrorsandWarningsReceived under it, so a message on that key swaps in a new ErrorsAndWarnings
 * collection. ConvertToListOfLists is a standalone static helper.
 */
using Newtonsoft.Json;

using DALRONO.TORMEREX.Shared.Utility;

using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class DesignDTO
    {
        public List<String> Errors { get; set; } = new List<String>();

        /// <summary>
        /// ErrorsAndWarnings, OUTPUT, Errorskeys and ErrorsParametersList are left null here; only
        /// Errors has an initializer.
        /// </summary>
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
            // Unregister runs before Register with the same key and handler type, so each
            // construction ends with a registration bound to the new instance.
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register(("CBPErrorsandWarningMessages"), (Action<ObservableCollection<WarningsDTO>>)this.OnErrorsandWarningsReceived);
        }

        public DesignDTO(DesignDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Member, Details, Fixture, Enviroment, Attachment, Reinforcement, Equipment and
            // PresentationProperties must be set on source, since their copy constructors throw
            // ArgumentNullException on null.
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
            // Errorskeys and ErrorsParametersList have no initializer in the parameterless
            // constructor, so they are copied only when the source has them.
            this.Errors = new List<string>(source.Errors);
            this.Errorskeys = source.Errorskeys == null ? null : new List<string>(source.Errorskeys);
            // The new dictionary holds the same keys, but each value list is the same object as in
            // the source, so editing one inner list changes both designs.
            this.ErrorsParametersList = source.ErrorsParametersList == null ? null : new Dictionary<string, List<string>>(source.ErrorsParametersList);
            this.IsDesignValid = source.IsDesignValid;

            // A fresh collection is filled with the source's WarningsDTO objects, which stay
            // shared; a null source collection yields an empty one.
            this.ErrorsAndWarnings = new ObservableCollection<WarningsDTO>();
            foreach (var x in source.ErrorsAndWarnings ?? new ObservableCollection<WarningsDTO>())
            {
                this.ErrorsAndWarnings.Add(x);
            }

            this.OUTPUT = source.OUTPUT == null ? null : new OutputDTO(source.OUTPUT);
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register(("CBPErrorsandWarningMessages"), (Action<ObservableCollection<WarningsDTO>>)this.OnErrorsandWarningsReceived);

        }

        /// <summary>
        /// Stores the received collection itself, not a copy, so later changes made by the sender
        /// show up in this design.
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

        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }

        public ErrorMessagesDTO ErrorMessage { get; set; }

        public bool IsDesignValid { get; set; }

        public ObservableCollection<WarningsDTO> ErrorsAndWarnings { get; set; }

        public OutputDTO OUTPUT { get; set; }

        public PresentationPropertiesDTO PresentationProperties { get; set; }

        /// <summary>
        /// Copies a rectangular array row by row: GetLength(0) rows become the outer list and
        /// GetLength(1) columns fill each inner list, so {{1,2,3},{4,5,6}} gives [[1,2,3],[4,5,6]],
        /// and a zero-row array gives an empty list.
        /// </summary>
        public static List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> listOfLists = new List<List<double>>();

            // Iterate over the rows
            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> innerList = new List<double>();

                // Iterate over the columns and add elements to the inner list
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    innerList.Add(array[i, j]);
                }

                // Add the inner list to the list of lists
                listOfLists.Add(innerList);
            }

            return listOfLists;
        }
    }
}
