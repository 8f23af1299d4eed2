namespace ZendaVik.PowerFlashPointSDK.PFPConverter
{
    internal class ExternalSwfInfo
    {
        public string FilePath = string.Empty;
        public int Left = 0;
        public int Top = 0;
    }
}
