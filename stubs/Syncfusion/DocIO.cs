// Stand-in for Syncfusion.DocIO.DLS (Syncfusion Essential DocIO, not served here): the WordDocument members the code
// calls to save a new, empty Word document. The file is written with DocumentFormat.OpenXml.
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument
    {
        private int sections, paragraphs;

        /// <summary>Gives a document with no content one section holding one empty paragraph.</summary>
        public void EnsureMinimal()
        {
            if (sections == 0) sections = 1;
            if (paragraphs == 0) paragraphs = 1;
        }

        /// <summary>Writes the document as .docx to the file, replacing one that is there.</summary>
        public void Save(string fileName)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                Body body = new Body();
                for (int i = 0; i < paragraphs; i++) body.AppendChild(new Paragraph());
                if (sections > 0) body.AppendChild(new SectionProperties(new PageSize { Width = 12240U, Height = 15840U },
                    new PageMargin { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U }));
                doc.AddMainDocumentPart().Document = new Document(body);
            }
        }
    }
}
