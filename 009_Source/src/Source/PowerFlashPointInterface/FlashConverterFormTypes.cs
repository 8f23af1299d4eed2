namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    // FlashConverterForm's output types (the same as PptToFlashConverter's, which it casts to) and its invoke delegates.
    public partial class FlashConverterForm
    {
        public enum OutPutType
        {
            Computer,
            Cd,
            Lms,
            SlideServe,
            Ftp
        }

        public delegate void UpdateCategoryInvoker(string value);
        public delegate void EnableSlideServeCtrls(int value);
    }
}
