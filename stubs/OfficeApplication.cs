// STAND-IN for the Office application. In a real deployment the instance classes of src/BelsaTo drive
// the presentation and spreadsheet programs through COM; those cannot run on these machines. This plain
// replacement opens real .pptx/.xlsx files with DocumentFormat.OpenXml, keeps a show window of a size,
// a media player that records (traces) what plays and a clipboard that keeps the last copied text, and
// answers only what the instance classes call. Page, play, loop, scale, scroll and geometry rules are
// not here: they belong to the instance classes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using D = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace OfficeStandIn
{
    class Application
    {
        public int ProcessId => Environment.ProcessId;

        // The stand-in is not Microsoft Office.
        public bool IsMicrosoftOffice => false;

        public ShowWindow Window { get; } = new ShowWindow();
        public MediaPlayer Player { get; } = new MediaPlayer();
        public Clipboard Clipboard { get; } = new Clipboard();

        // The password opens protected documents in the real application; the files read here carry none.
        public Presentation OpenPresentation(string path, string password)
        {
            using (PresentationDocument document = PresentationDocument.Open(path, false))
            {
                return new Presentation(document.PresentationPart);
            }
        }

        public Workbook OpenWorkbook(string path, string password)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                return new Workbook(document.WorkbookPart);
            }
        }
    }

    class ShowWindow
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public void Resize(int width, int height)
        {
            Width = width;
            Height = height;
            Trace.WriteLine(string.Format("ShowWindow resized to {0}x{1}.", width, height));
        }

        public void Run() => Trace.WriteLine("ShowWindow runs.");
        public void Pause() => Trace.WriteLine("ShowWindow paused.");
        public void Close() => Trace.WriteLine("ShowWindow closed.");
        public void Draw(int page) => Trace.WriteLine(string.Format("ShowWindow draws page {0}.", page));
    }

    class MediaPlayer
    {
        public void Play(string media) => Trace.WriteLine(string.Format("MediaPlayer plays {0}.", media));
        public void Stop(string media) => Trace.WriteLine(string.Format("MediaPlayer stops {0}.", media));
    }

    class Clipboard
    {
        public string Text { get; private set; } = "";

        public void SetText(string text)
        {
            Text = text;
            Trace.WriteLine(string.Format("Clipboard holds: {0}", text));
        }
    }

    class Presentation
    {
        // Slide size in points.
        public double SlideWidth { get; }
        public double SlideHeight { get; }
        public List<Slide> Slides { get; } = new List<Slide>();

        internal Presentation(PresentationPart part)
        {
            P.SlideSize size = part.Presentation.SlideSize;
            SlideWidth = size.Cx.Value / 12700.0;
            SlideHeight = size.Cy.Value / 12700.0;
            foreach (P.SlideId id in part.Presentation.SlideIdList?.Elements<P.SlideId>() ?? Enumerable.Empty<P.SlideId>())
            {
                Slides.Add(new Slide((SlidePart)part.GetPartById(id.RelationshipId)));
            }
        }
    }

    class Slide
    {
        public string NotesText { get; } = "";

        // Names of the slide's video and audio shapes, in document order.
        public List<string> MediaShapes { get; }

        internal Slide(SlidePart part)
        {
            if (part.NotesSlidePart != null)
            {
                NotesText = string.Join("\n", part.NotesSlidePart.NotesSlide.Descendants<P.Shape>()
                    .Where(shape => shape.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape?.Type?.Value == P.PlaceholderValues.Body)
                    .SelectMany(shape => shape.TextBody.Elements<D.Paragraph>())
                    .Select(paragraph => string.Concat(paragraph.Descendants<D.Text>().Select(text => text.Text))));
            }
            MediaShapes = part.Slide.Descendants<P.Picture>()
                .Where(picture => picture.NonVisualPictureProperties.ApplicationNonVisualDrawingProperties
                    .Elements().Any(media => media is D.VideoFromFile || media is D.AudioFromFile))
                .Select(picture => picture.NonVisualPictureProperties.NonVisualDrawingProperties.Name.Value)
                .ToList();
        }
    }

    class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        internal Workbook(WorkbookPart part)
        {
            List<string> shared = part.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>()
                .Select(item => item.InnerText).ToList() ?? new List<string>();
            foreach (S.Sheet sheet in part.Workbook.Sheets.Elements<S.Sheet>())
            {
                Worksheets.Add(new Worksheet(sheet.Name, (WorksheetPart)part.GetPartById(sheet.Id), shared));
            }
        }
    }

    class Worksheet
    {
        private readonly Dictionary<(int Row, int Column), string> m_cells = new Dictionary<(int Row, int Column), string>();

        public string Name { get; }

        // Used range, 1-based; all 0 when the sheet holds no value.
        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int LastRow { get; }
        public int LastColumn { get; }

        internal Worksheet(string name, WorksheetPart part, List<string> shared)
        {
            Name = name;
            foreach (S.Cell cell in part.Worksheet.Descendants<S.Cell>())
            {
                string text = cell.DataType?.Value == S.CellValues.InlineString ? cell.InlineString?.InnerText : cell.CellValue?.Text;
                if (text != null && cell.DataType?.Value == S.CellValues.SharedString)
                {
                    text = shared[int.Parse(text)];
                }
                if (string.IsNullOrEmpty(text) || cell.CellReference == null)
                {
                    continue;
                }

                string reference = cell.CellReference.Value;
                int letters = reference.TakeWhile(char.IsLetter).Count();
                int column = reference.Take(letters).Aggregate(0, (sum, letter) => sum * 26 + char.ToUpperInvariant(letter) - 'A' + 1);
                m_cells[(int.Parse(reference.Substring(letters)), column)] = text;
            }
            if (m_cells.Count > 0)
            {
                FirstRow = m_cells.Keys.Min(key => key.Row);
                FirstColumn = m_cells.Keys.Min(key => key.Column);
                LastRow = m_cells.Keys.Max(key => key.Row);
                LastColumn = m_cells.Keys.Max(key => key.Column);
            }
        }

        // Puts the cells of the range on the clipboard as tab-separated lines.
        public void Copy(int firstRow, int firstColumn, int lastRow, int lastColumn, Clipboard clipboard)
        {
            clipboard.SetText(string.Join("\r\n", Enumerable.Range(firstRow, lastRow - firstRow + 1).Select(row =>
                string.Join("\t", Enumerable.Range(firstColumn, lastColumn - firstColumn + 1).Select(column =>
                    m_cells.TryGetValue((row, column), out string text) ? text : "")))));
        }
    }
}
