// Stand-in for itext7's iText.Kernel.Pdf (no registry here serves itext7): the members
// 005_MPPAdmin's FileOptionBox calls, counting pages with PdfPig.
using System;

namespace iText.Kernel.Pdf
{
    public class PdfReader
    {
        internal readonly string path;

        public PdfReader(string filename)
        {
            path = filename;
        }
    }

    public class PdfDocument : IDisposable
    {
        private readonly UglyToad.PdfPig.PdfDocument doc;

        public PdfDocument(PdfReader reader)
        {
            doc = UglyToad.PdfPig.PdfDocument.Open(reader.path);
        }

        public int GetNumberOfPages()
        {
            return doc.NumberOfPages;
        }

        public void Close()
        {
            doc.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
