/*
 * Gathers all parts of one masonry design, such as anchor, member, fixture, attachment, messages
 * and output, into one serializable object. The copy constructor builds a separate design by
 * passing each part to that part's own copy constructor and copying the error lists into new
 * collections. Both constructors call Unregister and then Register on Messenger.Default for the
 * "CBPErrorsandWarningMessages" key, so warnings sent under that key are stored in
 * ErrorsAndWarnings.
 */
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Design
    {
        public Design()
        {
            Anchor = new Anchor();
            Member = new Member();
            Details = new Details();
            Fixture = new Fixture();
            Actions = new Actions();
            Geometry = new Geometry();
            Enviroment = new Enviroment();
            Attachment = new Attachment();
            Reinforcement= new Reinforcement();
            Equipment = new Equipment();
            ErrorMessage = new ErrorMessages();
            PresentationProperties = new PresentationProperties();
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            // ErrorsAndWarnings, Errorskeys, ErrorsParametersList and OUTPUT are not set here, so
            // on a new design they stay null until assigned or, for ErrorsAndWarnings, until a
            // message arrives.
            Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Copies Errors without a null check, so it being null in the source throws; Errorskeys,
        /// ErrorsParametersList and ErrorsAndWarnings are copied only when the source has them.
        /// </summary>
        public Design(Design source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // Member, Fixture, Details, Enviroment, Attachment, Reinforcement, Equipment and
            // PresentationProperties reject a null source with ArgumentNullException, so the
            // source design must have those parts set.
            Anchor = new Anchor(source.Anchor);
            Member = new Member(source.Member);
            Actions = new Actions(source.Actions);
            Fixture = new Fixture(source.Fixture);
            Details = new Details(source.Details);
            Geometry = new Geometry(source.Geometry);
            Enviroment = new Enviroment(source.Enviroment);
            Attachment = new Attachment(source.Attachment);
            Reinforcement = new Reinforcement(source.Reinforcement);
            Equipment = new Equipment(source.Equipment);
            ErrorMessage = new ErrorMessages(source.ErrorMessage);
            PresentationProperties = new PresentationProperties(source.PresentationProperties);

            CanContinueCalculations = source.CanContinueCalculations;
            Errors = new List<string>(source.Errors); // Deep copy of Errors list
            Errorskeys = source.Errorskeys != null ? new List<string>(source.Errorskeys) : null; // Deep copy of Errorskeys list
            // The dictionary is new, but each List<string> value is the same instance as in the
            // source, so changing a list's contents shows in both designs.
            ErrorsParametersList = source.ErrorsParametersList != null ? new Dictionary<string, List<string>>(source.ErrorsParametersList) : null;
            IsDesignValid = source.IsDesignValid;

            // A fresh collection is built, so adding or removing entries does not touch the
            // source, but the Warnings items themselves are shared; a null source collection gives
            // an empty one.
            ErrorsAndWarnings = new ObservableCollection<Warnings>();
            foreach (var warning in source.ErrorsAndWarnings ?? new ObservableCollection<Warnings>())
            {
                this.ErrorsAndWarnings.Add(warning);
            }
            OUTPUT = source.OUTPUT != null ? new Output(source.OUTPUT) : null;
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Stores the received collection itself rather than a copy, so later changes the sender
        /// makes to it appear in this design's ErrorsAndWarnings.
        /// </summary>
        private void OnErrorsandWarningsReceived(ObservableCollection<Warnings> obj)
        {
            ErrorsAndWarnings = obj;
        }

        # region Design Parameters

        public List<string> Errors { get; set; } = new List<string>();
        public Anchor Anchor { get; set; }
        public Member Member { get; set; }
        public Actions Actions { get; set; }
        public Fixture Fixture { get; set; }
        public Details Details { get; set; }
        public Geometry Geometry { get; set; }
        public Enviroment Enviroment { get; set; }
        public Attachment Attachment { get; set; }
        public Reinforcement Reinforcement { get; set; }
        public Equipment Equipment { get; set; }
        /// <summary>
        /// CanContinueCalculations, ErrorsParametersList and PresentationProperties carry
        /// XmlIgnore, so XmlSerializer drops them and after an XML round trip they hold what the
        /// default constructor set.
        /// </summary>
        [XmlIgnore]
        public bool CanContinueCalculations { get; set; }
        public List<string> Errorskeys { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        public ErrorMessages ErrorMessage { get; set; }
        public bool IsDesignValid { get; set; }
        public ObservableCollection<Warnings> ErrorsAndWarnings { get; set; }
        public Output OUTPUT { get; set; }
        [XmlIgnore]
        public PresentationProperties PresentationProperties { get; set; }

        #endregion        
        /// <summary>
        /// Copies a 2-D array row by row into nested lists: a 2x3 array {{1,2,3},{4,5,6}} gives
        /// [[1,2,3],[4,5,6]], a 2x0 array gives two empty rows, and a null array throws on
        /// GetLength.
        /// </summary>
        public static List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> result = new List<List<double>>();
            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> row = new List<double>();
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    row.Add(array[i, j]);
                }
                result.Add(row);
            }
            return result;
        }
    }
}
