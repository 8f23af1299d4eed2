/*
 * Holds the string constants for activation: a caption suffix, registry key paths for the native
 * and the 32-bit-on-64-bit (Wow6432Node) views, the activation endpoint, and format strings for
 * the activation and deactivation request URLs and for prompts.
 */
namespace ZendaVik.Utils.ProductActivator
{
    class Constants
    {
        public const string TextActivation = " Activation";

        public const string SolvanexRegistryKey = @"SOFTWARE\ZendaVik\";
        public const string SolvanexRegistryKey64Bit = @"SOFTWARE\Wow6432Node\ZendaVik\";

        public const string ActivationUrl = "http://activation.example/ProductActivation/DoActivate.asp";
        /// <summary>
        /// DoActivation fills the placeholders in this order: product id, license key, escaped user
        /// name, escaped email, and an unpadded hour:minute:second stamp.
        /// </summary>
        public const string ActivationUrlFormatString = "http://activation.example/ProductActivation/DoActivate.asp?action=activate&ProductId={0}&Serial={1}&name={2}&email={3}&time{4}";
        public const string DeActivationUrlFormatString = "http://activation.example/ProductActivation/DoActivate.asp?action=deactivate&ProductId={0}&Serial={1}&time={2}";
        public const string NotActivatedYetFormatString = "{0} is not activated yet. How would you like to continue?";
        /// <summary>
        /// The font markup is part of the text, so whatever displays it must render HTML.
        /// </summary>
        public const string TrialExpWarningFormatString = "<font color=\"#ED1C24\">Evaluation period of {0} has been expired. Please activate the product.</font>";

    }
}
