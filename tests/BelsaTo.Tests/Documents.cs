/*
 * Writes presentation and workbook files with unique names under the temp folder and returns their
 * paths. Each file holds just the parts that the opening code reads. A presentation gets a fixed
 * slide size and, for each slide, one picture per media name plus an optional notes page with one
 * body placeholder. A workbook gets one sheet per array of rows, filled with inline-string cells.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using D = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace BelsaTo.Tests
{
    // Builds the small .pptx and .xlsx files the tests open.
    static class Documents
    {
        // Slides of 720x405 points (960x540 pixels); each with its notes text (null: no notes page) and media shape names.
        public static string Presentation(params (string Notes, string[] Media)[] slides)
        {
            // A fresh GUID name for each call gives every test its own file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pptx");
            using PresentationDocument document = PresentationDocument.Create(path, PresentationDocumentType.Presentation);
            PresentationPart part = document.AddPresentationPart();
            // At 12700 EMUs per point, 9144000 by 5143500 is 720 by 405 points.
            part.Presentation = new P.Presentation(new P.SlideIdList(), new P.SlideSize { Cx = 9144000, Cy = 5143500 }, new P.NotesSize { Cx = 6858000, Cy = 9144000 });
            // Slide ids start at 256, the lowest value the presentation format allows for them.
            uint id = 256;
            foreach ((string notes, string[] media) in slides)
            {
                SlidePart slide = part.AddNewPart<SlidePart>();
                // Even-indexed media become video and odd-indexed ones audio, so the first name on
                // a slide is a video. Picture ids start at 2 because the group shape in ShapeTree
                // has id 1. The link points at no relationship, which is enough because the reader
                // checks only the element's kind and the shape name.
                slide.Slide = new P.Slide(new P.CommonSlideData(ShapeTree(media.Select((name, i) => (OpenXmlElement)new P.Picture(
                    new P.NonVisualPictureProperties(
                        new P.NonVisualDrawingProperties { Id = (uint)i + 2, Name = name },
                        new P.NonVisualPictureDrawingProperties(),
                        new P.ApplicationNonVisualDrawingProperties(i % 2 == 0 ? new D.VideoFromFile { Link = "rId9" } : new D.AudioFromFile { Link = "rId9" })),
                    new P.BlipFill(), new P.ShapeProperties())).ToArray())));
                if (notes != null)
                {
                    // The text goes into a Body placeholder because only that placeholder type's
                    // paragraphs become NotesText.
                    slide.AddNewPart<NotesSlidePart>().NotesSlide = new P.NotesSlide(new P.CommonSlideData(ShapeTree(new P.Shape(
                        new P.NonVisualShapeProperties(
                            new P.NonVisualDrawingProperties { Id = 2, Name = "Notes" },
                            new P.NonVisualShapeDrawingProperties(),
                            new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Type = P.PlaceholderValues.Body })),
                        new P.ShapeProperties(),
                        new P.TextBody(new D.BodyProperties(), new D.Paragraph(new D.Run(new D.Text(notes))))))));
                }
                // The relationship id ties this slide id entry to the slide part just added, and
                // the entries' order sets the slide order.
                part.Presentation.SlideIdList.Append(new P.SlideId { Id = id++, RelationshipId = part.GetIdOfPart(slide) });
            }
            // The using declaration disposes the document after this return value is evaluated,
            // which writes the package before the caller opens it.
            return path;
        }

        /// <summary>
        /// Each shape tree starts with its group properties and group id 1, and the given shapes
        /// are appended after them.
        /// </summary>
        private static P.ShapeTree ShapeTree(params OpenXmlElement[] shapes)
        {
            P.ShapeTree tree = new P.ShapeTree(
                new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1, Name = "" }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                new P.GroupShapeProperties());
            tree.Append(shapes);
            return tree;
        }

        // Sheets named Sheet1, Sheet2, ...; each given as rows of cell texts from A1, "" for no value.
        public static string Workbook(params string[][][] sheets)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook);
            WorkbookPart part = document.AddWorkbookPart();
            part.Workbook = new S.Workbook(new S.Sheets());
            uint number = 1;
            foreach (string[][] rows in sheets)
            {
                WorksheetPart sheet = part.AddNewPart<WorksheetPart>();
                // References use a single letter, so one row can hold only columns A to Z. Empty
                // texts are still written as cells, and the reader skips them. RowIndex counts
                // from 1, like the references.
                sheet.Worksheet = new S.Worksheet(new S.SheetData(rows.Select((cells, r) => new S.Row(cells.Select((text, c) => new S.Cell
                {
                    CellReference = (char)('A' + c) + (r + 1).ToString(),
                    DataType = S.CellValues.InlineString,
                    InlineString = new S.InlineString(new S.Text(text))
                })) { RowIndex = (uint)r + 1 })));
                // Sheet names and ids follow the order of the arguments, starting at 1.
                part.Workbook.Sheets.Append(new S.Sheet { Name = "Sheet" + number, SheetId = number++, Id = part.GetIdOfPart(sheet) });
            }
            return path;
        }
    }
}
