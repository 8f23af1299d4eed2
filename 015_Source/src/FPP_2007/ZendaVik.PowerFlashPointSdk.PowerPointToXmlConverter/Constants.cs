/*
 * Groups compile-time string constants with no behavior: four tag names that begin with PQP, and
 * four lowercase shape names for checked and unchecked radio buttons and check boxes.
 */
namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    public class PQPConstants
    {
        public const string sTagPQPSlide = "PQP_SLIDE";
        public const string sTagPQPStaticScript = "PQP_STATIC_SCRIPT";
        public const string sTagPQPDynamicScript = "PQP_DYNAMIC_SCRIPT";
        public const string sTagShapeType = "PQP_SHAPE_TYPE";
        public const string sShpNameRadioBtnChkd = "radiobuttonchecked";
        public const string sShpNameRadioBtnUnChkd = "radiobuttonunchecked";
        public const string sShpNameChkBoxChkd = "checkboxchecked";
        public const string sShpNameChkBoxUnChkd = "checkboxunchecked";
    }
}
