// ReSharper disable once CheckNamespace

namespace A
{
    class FileExtensions
    {
        public const string Xml = ".XML";
    }
}
