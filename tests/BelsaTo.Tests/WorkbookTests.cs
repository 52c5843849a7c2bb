/*
 * Drives an excel worker over its pipe against one three-sheet workbook and checks both the
 * replies and the program's log. Each test starts a fresh program through Open, which asserts that
 * the create succeeded. The helpers wrap the commands that carry a payload. The copy tests suggest
 * cells of 64x20 pixels at scale 100: 128x40 shows A1:B2, a 60-pixel-wide window holds no whole
 * column, and at scale 50 the same window shows A1:D4.
 */
using Command = BelsaTo.OfficeCommunication.OFFICE_COMMAND_TYPE;

namespace BelsaTo.Tests
{
    public class WorkbookTests
    {
        // Sheet1 holds A1:C3, Sheet2 only B2, Sheet3 nothing.
        private static readonly string Book = Documents.Workbook(
            new[] { new[] { "a", "b", "c" }, new[] { "d", "e", "f" }, new[] { "g", "h", "i" } },
            new[] { new[] { "" }, new[] { "", "x" } },
            new string[0][]);

        /// <summary>
        /// Every call starts a new program, but all tests share the same static workbook path.
        /// </summary>
        private static Worker Open()
        {
            Worker worker = new Worker("excel");
            Assert.Equal(1, worker.Open(Book).Result);
            return worker;
        }

        private static OfficeCommandInfo Resize(Worker worker, int width, int height)
        {
            return worker.Send(Command.OFFICE_COMMAND_SET_RESOLUTION, new OfficeCommandInfo { Width = width, Height = height });
        }

        private static OfficeCommandInfo SwitchSheet(Worker worker, uint sheet)
        {
            return worker.Send(Command.OFFICE_COMMAND_SWITCH_SHEET, new OfficeCommandInfo { Sheet = sheet });
        }

        [Fact]
        public void CreateOpensTheWorkbookAtItsFirstSheet()
        {
            using Worker worker = new Worker("excel");
            // A presentation given to an excel worker is refused with Result 0, yet the same
            // worker still accepts the next create.
            Assert.Equal(0, worker.Open(Documents.Presentation((null, new string[0]))).Result);
            OfficeCommandInfo reply = worker.Open(Book);
            // Three sheets are reported, and CurPage is 1-based, so 1 is the first sheet.
            Assert.Equal((1, 3, 1), (reply.Result, reply.PageCount, reply.CurPage));
            // 192x60 is three by three of the 64x20 cells, matching Sheet1's A1:C3.
            Assert.Equal((192, 60, 0, 0), (reply.Width, reply.Height, reply.Left, reply.Top));
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_START).Result);
        }

        [Fact]
        public void SheetsAreSwitchedCountedAndTold()
        {
            using Worker worker = Open();
            Assert.Equal(3u, worker.Send(Command.OFFICE_COMMAND_GET_SHEET_COUNT).SheetCount);
            // Sheet numbers are 1-based, like CurPage.
            OfficeCommandInfo reply = SwitchSheet(worker, 2);
            Assert.Equal((1, 2), (reply.Result, reply.CurPage));
            foreach (uint sheet in new[] { 0u, 4u })
            {
                // Index 0 and index 4 fall outside sheets 1 to 3, so both are refused.
                Assert.Equal(0, SwitchSheet(worker, sheet).Result);
            }
            // The refused switches left the current sheet at 2.
            Assert.Equal(2u, worker.Send(Command.OFFICE_COMMAND_GET_SHEET_INDEX).Sheet);
        }

        [Fact]
        public void PagesAreSheetsThatNeverWrap()
        {
            using Worker worker = Open();
            // Even with looping on, paging stops at both ends instead of wrapping.
            worker.Send(Command.OFFICE_COMMAND_LOOP_PLAY);
            // At sheet 1, a previous-page command stays on 1.
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_PREV_PAGE).CurPage);
            worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE);
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE).CurPage);
            // At sheet 3, a next-page command stays on 3, and the sheet index follows the page.
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE).CurPage);
            Assert.Equal(3u, worker.Send(Command.OFFICE_COMMAND_GET_SHEET_INDEX).Sheet);
        }

        [Fact]
        public void TheWindowFillsItsSize()
        {
            using Worker worker = Open();
            OfficeCommandInfo reply = Resize(worker, 800, 600);
            // The window takes the full requested size and stays at the origin.
            Assert.Equal((800, 600, 0, 0), (reply.Width, reply.Height, reply.Left, reply.Top));
        }

        [Fact]
        public void CopyRangeCopiesTheCellsVisibleFromTheScrolledTopLeft()
        {
            using Worker worker = Open();
            // 128x40 shows two columns by two rows.
            Resize(worker, 128, 40);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_COPY_RANGE).Result);
            Assert.Contains("copies Sheet1!A1:B2.", worker.Log());
            // Columns are separated by tabs and rows by CRLF.
            Assert.Contains("Clipboard holds: a\tb\r\nd\te", worker.Log());
            // One step right and one step down moves the view from A1 to B2, so the copy becomes
            // B2:C3, which is e f / h i.
            worker.Send(Command.OFFICE_COMMAND_MOVE_SCROLL_RIGHT);
            worker.Send(Command.OFFICE_COMMAND_MOVE_SCROLL_DOWN);
            worker.Send(Command.OFFICE_COMMAND_COPY_RANGE);
            Assert.Contains("Clipboard holds: e\tf\r\nh\ti", worker.Log());
            // From B2: left to A2, a second left stays at A2, up to A1, a second up stays at A1,
            // then right to B1. Scrolling stops at column A and row 1.
            foreach (Command command in new[] { Command.OFFICE_COMMAND_MOVE_SCROLL_LEFT, Command.OFFICE_COMMAND_MOVE_SCROLL_LEFT,
                Command.OFFICE_COMMAND_MOVE_SCROLL_UP, Command.OFFICE_COMMAND_MOVE_SCROLL_UP, Command.OFFICE_COMMAND_MOVE_SCROLL_RIGHT })
            {
                worker.Send(command);
            }
            worker.Send(Command.OFFICE_COMMAND_COPY_RANGE);
            Assert.Contains("copies Sheet1!B1:C2.", worker.Log());
            // 60 pixels is narrower than one column, so there is nothing to copy and Result is 0.
            Resize(worker, 60, 40);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_COPY_RANGE).Result);
        }

        [Fact]
        public void ScaleIsKeptWithin10To400AndSetsHowManyCellsAreVisible()
        {
            using Worker worker = Open();
            // The scale starts at 100.
            Assert.Equal(100, worker.Send(Command.OFFICE_COMMAND_GET_SCALE_VALUE).Index);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_SET_SCALE_VALUE, new OfficeCommandInfo { Index = 50 }).Result);
            foreach (int scale in new[] { 9, 401 })
            {
                // 9 and 401 fall just outside 10 to 400, so both are refused and 50 stays in
                // place.
                Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_SET_SCALE_VALUE, new OfficeCommandInfo { Index = scale }).Result);
            }
            Assert.Equal(50, worker.Send(Command.OFFICE_COMMAND_GET_SCALE_VALUE).Index);
            Resize(worker, 128, 40);
            worker.Send(Command.OFFICE_COMMAND_COPY_RANGE);
            // At scale 50, 128x40 covers 4 by 4 cells. The copy includes the empty column D and
            // row 4, so the visible range is not cut down to the used range.
            Assert.Contains("copies Sheet1!A1:D4.", worker.Log());
        }

        [Fact]
        public void CopyUsedRangeCopiesTheSheetsUsedRange()
        {
            using Worker worker = Open();
            SwitchSheet(worker, 2);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_COPY_USED_RANGE).Result);
            // Sheet2's empty strings don't count, so its used range is just B2.
            Assert.Contains("copies Sheet2!B2:B2.", worker.Log());
            Assert.Contains("Clipboard holds: x", worker.Log());
            SwitchSheet(worker, 3);
            // Sheet3 has no used range, so there is nothing to copy and Result is 0.
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_COPY_USED_RANGE).Result);
        }

        [Fact]
        public void MediaAndNotesCallsAnswerNothing()
        {
            using Worker worker = Open();
            // Autoplay is enabled and the show started first, so the zero replies below can't be
            // put down to either being off.
            worker.Send(Command.OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY);
            worker.Send(Command.OFFICE_COMMAND_START);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA).Result);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA).Result);
            Assert.Equal("", worker.Send(Command.OFFICE_COMMAND_GET_PAGE_NOTE_TEXT, new OfficeCommandInfo { CurPage = 1 }).Text);
            // No media player is ever started for a workbook.
            Assert.DoesNotContain("MediaPlayer", worker.Log());
        }
    }
}
