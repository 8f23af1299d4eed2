/*
 * Holds the user-facing error texts for activation; ProductActivationHandler throws them as
 * exception messages, so callers can show an exception's Message directly.
 */
using System.Linq;

namespace ZendaVik.Utils.ProductActivator
{
    class Messages
    {
        public const string EnterValidUserName = "Please enter a valid user name.";
        public const string EnterValidEmail = "Please enter a valid email address.";
        public const string EnterValidlicenseKey = "Please enter a valid license key.";
        public const string InvalidLicenseKey = "The license key you have entered is not a valid one.";
        public const string InvalidProductId = "The product Id is invalid. ";
        /// <summary>
        /// DoDeActivation throws this when the server answers LimitOverflowError, the same code
        /// that means KeyAlreadyActivated during activation.
        /// </summary>
        public const string KeyAlreadyDeActivated = "This key is already deactivated.";
        public const string LocalActivationFailure = "Failed to create activation details.";
        public const string OnlineActivationFailure = "Failed to get activation details from server.";
        public const string OnlineDeActivationFailure = "Failed to get deactivation details from server.";
        public const string KeyAlreadyActivated = "This product has already been activated on another machine. Please deactivate it in order to activate the software on this machine.";
    }
}
