/*
 * Tests the language switch against a private copy of the lookup database, in which one heading's
 * French label is rewritten so that a French read can be told apart from English. The constructor
 * builds a fresh service container and points the connection string at that copy before any test
 * runs. Dispose puts English and the program's fixture back, so later tests get the program's
 * container again. The two further tests reload a shear-dowel condition list and a warnings list
 * on a language switch. They unregister the messenger handlers those view models leave behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.WarningsAndErrors.ViewModel;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.ShearDowels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The language switch as the menu and the profile make it: they set Globals.Default.CurrentCulture, and the next
    /// read of LocalizedTexts.LocalizedText loads the labels of that culture from Lookups.db (a copy, which the test
    /// gives a French label) and tells the bound views.
    /// </summary>
    public class LanguageSwitchTests : IDisposable
    {
        /// <summary>
        /// The text the update writes. The French assertion compares against it, so it has to
        /// differ from the English "ABOUT TORMEREX".
        /// </summary>
        private const string FrenchHeading = "À PROPOS DE TORMEREX";

        public LanguageSwitchTests()
        {
            // A folder named by a new GUID gives each test instance its own copy, so no two runs
            // share or overwrite one database.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-lang-" + Guid.NewGuid().ToString("N"))).FullName;
            string db = Path.Combine(folder, "Lookups.db");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), db);
            // A new container whose repositories read the database named in the connection string
            // set on the next line.
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
            CommonDBHelper.ConnString = $@"Data Source=""{db}"";Version=3;";
            using var connection = new System.Data.SQLite.SQLiteConnection(CommonDBHelper.ConnString);
            connection.Open();
            using var update = new System.Data.SQLite.SQLiteCommand("UPDATE vw_GetLocalizedLabels SET LabelLocalName_French = @text WHERE LabelName = 'AboutTORMEREXHeading'", connection);
            update.Parameters.AddWithValue("@text", FrenchHeading);
            // Exactly one row must change. Zero would mean the label name is missing, and the
            // French assertion would then prove nothing.
            Assert.Equal(1, update.ExecuteNonQuery());
        }

        /// <summary>
        /// The container above is the test's own (its repositories read the copy): put the program's back for the next test.
        /// </summary>
        public void Dispose()
        {
            Globals.Default.CurrentCulture = Cultures.English;
            Part010.ProgramFixture.Start();
        }

        [Fact]
        public void SwitchingTheCultureReloadsTheLabelsInItAndTellsTheViews()
        {
            // Starts from English so that the switch to French is a change from a known culture.
            Globals.Default.CurrentCulture = Cultures.English;
            Assert.Equal("ABOUT TORMEREX", LocalizedTexts.LocalizedText.AboutTORMEREXHeading);
            string changed = null;
            // Keeps the last property name raised. The assertion expects the whole LocalizedText
            // object to be announced, not a single label.
            PropertyChangedEventHandler handler = (s, e) => changed = e.PropertyName;
            LocalizedTexts.GlobalPropertyChanged += handler;
            try
            {
                Globals.Default.CurrentCulture = Cultures.fr_CA;
                Assert.Equal(FrenchHeading, LocalizedTexts.LocalizedText.AboutTORMEREXHeading);
                Assert.Equal("LocalizedText", changed);

                // The menu's Chinese item: Lookups.db holds no Chinese column, so the labels fall back to English.
                Globals.Default.CurrentCulture = Cultures.ZH_CN;
                Assert.Equal("ABOUT TORMEREX", LocalizedTexts.LocalizedText.AboutTORMEREXHeading);
            }
            finally
            {
                // Detaching in finally keeps this handler, and the local it captures, off the
                // static event even when an assertion fails.
                LocalizedTexts.GlobalPropertyChanged -= handler;
            }
        }

        [Fact]
        public void AShearDowelLoadConditionListReloadedOnALanguageSwitchStillOffersOnlyItsOneCondition()
        {
            Part010.ProgramFixture.OpenTemplate("SampleDataShearDowels");
            var screen = new userControlLoadConditionsShearDowelsViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            try
            {
                // The template offers one condition, value 1. The reload must neither duplicate
                // nor drop it, and it must keep it selected.
                Assert.Equal(new int?[] { 1 }, screen.LoadConditions.Select(c => c.Value));

                screen.OnLanguageReload(true);

                Assert.Equal(new int?[] { 1 }, screen.LoadConditions.Select(c => c.Value));
                Assert.Equal(1, screen.SelectedLoadCondition.Value);
            }
            finally
            {
                // Stops this view model's language-change registration from receiving the switches
                // made by later tests.
                Messenger.Default.Unregister("ChangeLanguageuserControlLoadConditionsShearDowelsViewModel", "OnLanguageChange");
            }
        }

        [Fact]
        public void AWidgetWarningTranslatedOnALanguageSwitchKeepsItsValuesOnTheNextBuild()
        {
            Part010.ProgramFixture.Start();
            var list = new WarningsandErrorsViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            try
            {
                // The warning is sent with its key and its parameter "5", so the list can rebuild
                // its text from the key in another language. The list is then reloaded, and a
                // later error message makes it build again.
                Messenger.Default.Send(new WarningsAndErrorsMessage
                {
                    WarningsAndErrors = new List<string> { "Value should be less than 5" },
                    WarningsAndErrorsKeys = new List<string> { "CGzInputLimitErrorMessage" },
                    WarningsAndErrorsParametersList = new Dictionary<string, List<string>> { ["CGzInputLimitErrorMessage"] = new List<string> { "5" } }
                });
                list.OnLanguageReload(true);
                Messenger.Default.Send(new ErrorMessages { ErrorMessageType = ErrorMessageType.CBPCalculation });

                // The rebuilt warning still carries its parameter value, so the switch and the
                // next build together kept the substituted 5.
                Assert.Equal("Value should be less than 5", list.ErrorsAndWarnings.Single().Value);
            }
            finally
            {
                // The list's registrations are the program's statics: a later test's messages must not reach it.
                Messenger.Default.Unregister("OnWarningsAndErrorsReceivedAlex");
                Messenger.Default.Unregister("OnErrorMessagesReceivedRobin");
                Messenger.Default.Unregister("OnRandomErrorMessagesReceived", MessengerRegistrationContext.Default);
                Messenger.Default.Unregister("OnCBPRectangularSlabResultMessageReceived", "CBPCalculationCompleted");
                Messenger.Default.Unregister("ChangeLanguageErrorandwarningsRegister", "OnLanguageChange");
            }
        }
    }
}
