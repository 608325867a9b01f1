// Stand-in for ComponentOne C1.WPF.RichTextBox (C1.WPF.RichTextBox.4.dll): a rich text box that
// shows a C1Document, and the RTF filter that turns RTF text into a document. Both rest on WPF's
// own FlowDocument and RTF reader.
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using C1.WPF.RichTextBox.Documents;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.RichTextBox")]

namespace C1.WPF.RichTextBox.Documents
{
    /// <summary>A document: a FlowDocument with its font size.</summary>
    public class C1Document
    {
        public C1Document() : this(new FlowDocument()) { }

        internal C1Document(FlowDocument doc) { FlowDocument = doc; }

        public FlowDocument FlowDocument { get; private set; }

        public double FontSize
        {
            get { return FlowDocument.FontSize; }
            set { FlowDocument.FontSize = value; }
        }
    }

    /// <summary>Reads RTF text into a C1Document; text that is not RTF becomes one paragraph.</summary>
    public class RtfFilter
    {
        public C1Document ConvertToDocument(string rtf)
        {
            var doc = new FlowDocument();
            if (rtf == null || !rtf.TrimStart().StartsWith("{\\rtf"))
            {
                doc.Blocks.Add(new Paragraph(new Run(rtf)));
                return new C1Document(doc);
            }
            var range = new TextRange(doc.ContentStart, doc.ContentEnd);
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(rtf))) range.Load(ms, DataFormats.Rtf);
            return new C1Document(doc);
        }

        public string ConvertFromDocument(C1Document document)
        {
            var range = new TextRange(document.FlowDocument.ContentStart, document.FlowDocument.ContentEnd);
            using (var ms = new MemoryStream())
            {
                range.Save(ms, DataFormats.Rtf);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}

namespace C1.WPF.RichTextBox
{
    public class C1RichTextBox : System.Windows.Controls.RichTextBox
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            "Document", typeof(C1Document), typeof(C1RichTextBox),
            new PropertyMetadata(null, (d, e) => ((System.Windows.Controls.RichTextBox)d).Document = ((C1Document)e.NewValue ?? new C1Document()).FlowDocument));

        public new C1Document Document
        {
            get { return (C1Document)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }
    }
}
