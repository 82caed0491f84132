using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// This class object will be used for storing all the inputs and outputs throughout the journey for a given design.
    /// Contains all the properties of all the tabs in the UserControl.
    /// </summary>
    [Serializable]
    public class Design
    {
        /// <summary>
        /// Creates every section so a new design never holds a null sub-object.
        /// </summary>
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
            Reinforcement = new Reinforcement();
            Equipment = new Equipment();
            ErrorMessage = new ErrorMessages();
            PresentationProperties = new PresentationProperties();

            // Unregistering first leaves only one handler on this key, the one for the newest
            // Design. An older Design stops receiving error and warning updates once another
            // Design is built.
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Deep-copies each section. Throws when source is null, and also when source's Errors
        /// is null.
        /// </summary>
        public Design(Design source)
        {
            if (source==null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            this.Anchor = new Anchor(source.Anchor);
            this.Member = new Member(source.Member);
            this.Actions = new Actions(source.Actions);
            this.Fixture = new Fixture(source.Fixture);
            this.Details = new Details(source.Details);
            this.Geometry = new Geometry(source.Geometry);
            this.Enviroment = new Enviroment(source.Enviroment);
            this.Attachment = new Attachment(source.Attachment);
            this.Reinforcement = new Reinforcement(source.Reinforcement);
            this.Equipment = new Equipment(source.Equipment);
            this.ErrorMessage = new ErrorMessages(source.ErrorMessage);
            this.PresentationProperties = new PresentationProperties(source.PresentationProperties);
            this.CanContinueCalculations = source.CanContinueCalculations;
            this.Errors = new List<string>(source.Errors);
            this.Errorskeys = source.Errorskeys != null ? new List<string>(source.Errorskeys) : null;
            // The dictionary is new but its List values are the same instances as in the source,
            // so editing one of those lists changes both designs.
            this.ErrorsParametersList = source.ErrorsParametersList != null ? new Dictionary<string, List<string>>(source.ErrorsParametersList) : null;
            this.IsDesignValid = source.IsDesignValid;
            // The collection is new but holds the same Warnings objects as the source.
            this.ErrorsAndWarnings = new ObservableCollection<Warnings>();
            foreach (var item in source.ErrorsAndWarnings ?? new ObservableCollection<Warnings>())
            {
                this.ErrorsAndWarnings.Add(item);
            }
            // Output is copied only when present; a null OUTPUT stays null.
            this.OUTPUT = source.OUTPUT!=null ? new Output(source.OUTPUT) : null;

            // Registers this copy as the receiver, replacing whichever Design registered before
            // it, including the source.
            Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }

        /// <summary>
        /// Stores the incoming collection itself rather than copying it, so later changes made by
        /// the sender show up here.
        /// </summary>
        private void OnErrorsandWarningsReceived(ObservableCollection<Warnings> obj)
        {
            this.ErrorsAndWarnings = obj;
        }

        /// <summary>
        /// This also contains the properties of a anchor which are selected by the user in Inputs->Anchor Tab.
        /// </summary>
        public Anchor Anchor { get; set; }

        /// <summary>
        /// This property contains all the member inputs seleted by the user in the Master Tab.
        /// </summary>
        public Member Member { get; set; }

        /// <summary>
        /// This property contains all the properties which are given by the user in Inputs->Actions.
        /// </summary>
        public Actions Actions { get; set; }

        /// <summary>
        /// This denotes all the fixture inputs selected by the user in Inputs->Fixture.
        /// </summary>
        public Fixture Fixture { get; set; }

        /// <summary>
        /// This property contains all the job details of a project which are given by the user in Inputs->JobDetails.
        /// </summary>
        public Details Details { get; set; }

        /// <summary>
        /// This property contains all the geometry phase inputs given by the user in Inputs->Geometry.
        /// </summary>
        public Geometry Geometry { get; set; }

        /// <summary>
        /// This property contains all the enviroment phase inputs given by the user in Inputs->Enviroment.
        /// </summary>
        public Enviroment Enviroment { get; set; }

        /// <summary>
        /// This property contains all the auxillary attachment phase inputs given by the user in Inputs->Attachment
        /// </summary>
        public Attachment Attachment { get; set; }

        /// <summary>
        /// This property contains all the reinforcement phase inputs given by the user in Inputs->Reinforcement
        /// </summary>
        public Reinforcement Reinforcement { get; set; }

        /// <summary>
        /// This property contains all the Equipment phase inputs given by the user in Inputs->Equipment
        /// </summary>
        public Equipment Equipment { get; set; }

        /// <summary>
        /// This denotes whether we can continue the calculations or not. (By default it's kept true)
        /// </summary>
        [XmlIgnore]
        public bool CanContinueCalculations { get; set; }

        /// <summary>
        /// Errors starts empty, but Errorskeys and ErrorsParametersList start null, and the copy
        /// constructor keeps either as null.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();

        /// <summary>
        /// Stores key for failed tests
        /// </summary>
        public List<string> Errorskeys { get; set; }


        /// <summary>
        /// This property will give the errors and which all parameters are causing the error(i.e, these all parameters input validations are failed) and it's cause.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }

        public ErrorMessages ErrorMessage { get; set; }

        /// <summary>
        /// If any input validation  fails in any tab, the this designe is an invalid design, hence return false else true.
        /// </summary>
        public bool IsDesignValid { get; set; }

        /// <summary>
        /// Denotes all the errors and warnings that will be displayed in Messages page when input validations fails.
        /// </summary>
        public ObservableCollection<Warnings> ErrorsAndWarnings { get; set; }

        /// <summary>
        /// Denotes every (Eg: XXX group all the keys) key output value with this key in the database file we can get more details.
        /// </summary>
        public Output OUTPUT { get; set; }

        
        /// <summary>
        /// Not written to XML, so it is null after XML deserialization unless set again.
        /// </summary>
        [XmlIgnore]
        public PresentationProperties PresentationProperties { get; set; }

        /// <summary>
        /// Row i of the result holds array[i, 0..n-1]; for example a 2x3 array becomes two lists of
        /// three values each. An array with zero rows returns an empty list.
        /// </summary>
        public static List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> listOfLists = new List<List<double>>();

            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> row = new List<double>();

                for (int j = 0; j < array.GetLength(1); j++)
                {
                    row.Add(array[i, j]);
                }

                listOfLists.Add(row);
            }

            return listOfLists;
        }
    }
}
