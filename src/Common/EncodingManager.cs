/*
 * Keeps one process-wide text encoding. The static constructor registers the code-pages provider,
 * sets DefaultCodePage to 1251 and applies it, so DefaultEncoding is ready on first use;
 * SetOutputEncoding can replace it later.
 */
using System.Text;

namespace Zenravo.Common
{
    public static class EncodingManager
    {
        private static Encoding _defaultEncoding;
        public static readonly int DefaultCodePage;

        public static Encoding DefaultEncoding
        {
            get
            {
                return _defaultEncoding;
            }
        }

        /// <summary>
        /// Any code page GetEncoding rejects sets UTF-8 instead of throwing.
        /// </summary>
        public static void SetOutputEncoding(int CodePage)
        {
            try
            {
                _defaultEncoding = Encoding.GetEncoding(CodePage);
            }
            catch
            {
                _defaultEncoding = Encoding.UTF8;
            }
        }

        public static void InitialDefaultEncoding()
        {
            SetOutputEncoding(EncodingManager.DefaultCodePage);
        }

        static EncodingManager()
        {
            // Code page 1251 is found only once the code-pages provider is registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            _defaultEncoding = Encoding.UTF8;
            // Must be assigned before InitialDefaultEncoding runs, since that method reads it; as
            // a readonly static it can be set only here.
            EncodingManager.DefaultCodePage = 1251;
            EncodingManager.InitialDefaultEncoding();
        }
    }
}
