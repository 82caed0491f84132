/*
 * Registers a receiver on the shared Messenger under the default context, sends a warning through
 * Utilities.SendWarningsAndErrorMessages and checks that the very same instance arrives. The
 * registration is removed in finally so the handler never fires in later tests.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part005
{
    [Collection("Globals")]
    public class WarningsMessageTests
    {
        public WarningsMessageTests()
        {
            GlobalsCollection.StartServices();
        }

        [Fact]
        public void WarningsSentByUtilitiesReachTheViewsRegisteredUnderTheDefaultContext()
        {
            RandomErrorMessage received = null;
            var view = new object();
            Messenger.Default.Register<RandomErrorMessage>(view, message => received = message, MessengerRegistrationContext.Default);
            try
            {
                var warning = new RandomErrorMessage { Key = "EdgeCxPlus", Value = "Edge too close" };

                Utilities.SendWarningsAndErrorMessages(warning);

                // Assert.Same: the message object is passed on as is, not copied.
                Assert.Same(warning, received);
            }
            finally
            {
                Messenger.Default.Unregister(view, MessengerRegistrationContext.Default);
            }
        }
    }
}
