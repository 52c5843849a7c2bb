/*
 * Drives a ppt worker process through Worker against a fixed three-slide deck, and checks both the
 * reply fields of each command and the lines its trace log must or must not contain. Most tests
 * open the deck through Open and dispose the worker with a using declaration.
 */
using Command = BelsaTo.OfficeCommunication.OFFICE_COMMAND_TYPE;

namespace BelsaTo.Tests
{
    public class PresentationTests
    {
        // Three 960x540 slides: notes and two media shapes, nothing, notes and one media shape.
        private static readonly string Deck = Documents.Presentation(
            ("Welcome", new[] { "Intro video", "Intro sound" }), (null, new string[0]), ("Thanks", new[] { "Outro video" }));

        /// <summary>
        /// Fails the test unless the open answers 1; the caller owns the returned worker and
        /// disposes it.
        /// </summary>
        private static Worker Open()
        {
            Worker worker = new Worker("ppt");
            Assert.Equal(1, worker.Open(Deck).Result);
            return worker;
        }

        /// <summary>
        /// The page goes in CurPage and counts from 1.
        /// </summary>
        private static OfficeCommandInfo Goto(Worker worker, int page)
        {
            return worker.Send(Command.OFFICE_COMMAND_GOTO_PAGE, new OfficeCommandInfo { CurPage = page });
        }

        [Fact]
        public void CreateOpensThePresentationAtItsFirstPage()
        {
            using Worker worker = new Worker("ppt");
            OfficeCommandInfo reply = worker.Open(Deck);
            // IsNextToLast is 0 on page 1 of 3, since only page 2 is second to last.
            Assert.Equal((1, 3, 1, 0), (reply.Result, reply.PageCount, reply.CurPage, reply.IsNextToLast));
            // With no resolution set, the window takes the page size of 960x540, so the fit scale
            // is 1 and both margins are 0.
            Assert.Equal((960, 540, 0, 0), (reply.Width, reply.Height, reply.Left, reply.Top));
            Assert.Equal(worker.Process.Id, reply.Pid);
            Assert.Equal(0, reply.Index);
            Assert.Contains("OfficeInstance Open (path=" + Deck, worker.Log());
        }

        [Fact]
        public void CreateAnswers0ForAMissingEmptyOrForeignFile()
        {
            using Worker worker = new Worker("ppt");
            // A missing file and an empty path fail the existence check. The workbook exists but
            // does not open as a presentation, so it is answered with 0 as well, and the pid stays
            // 0.
            foreach (string path in new[] { Deck + ".missing", "", Documents.Workbook(new[] { new[] { "a" } }) })
            {
                OfficeCommandInfo reply = worker.Open(path);
                Assert.Equal((0, 0, 0), (reply.Result, reply.Pid, reply.PageCount));
            }
        }

        [Fact]
        public void StartRunsTheShowOnlyWhenADocumentIsOpen()
        {
            using Worker worker = new Worker("ppt");
            // Before any Open, Start answers 0.
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_START).Result);
            worker.Open(Deck);
            OfficeCommandInfo reply = worker.Send(Command.OFFICE_COMMAND_START);
            Assert.Equal((1, 1, 960), (reply.Result, reply.CurPage, reply.Width));
            Assert.Contains("ShowWindow runs.", worker.Log());
        }

        [Fact]
        public void PauseAndStopKeepTheCurrentPage()
        {
            using Worker worker = Open();
            worker.Send(Command.OFFICE_COMMAND_START);
            worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE);
            // Pause and Stop leave the page on 2, and the Start that follows resumes on page 2,
            // not page 1.
            Assert.Equal(2, worker.Send(Command.OFFICE_COMMAND_PAUSE).CurPage);
            Assert.Contains("ShowWindow paused.", worker.Log());
            Assert.Equal(2, worker.Send(Command.OFFICE_COMMAND_STOP).CurPage);
            Assert.Contains("ShowWindow closed.", worker.Log());
            Assert.Equal(2, worker.Send(Command.OFFICE_COMMAND_START).CurPage);
        }

        [Fact]
        public void NextAndPreviousStopAtTheEnds()
        {
            using Worker worker = Open();
            // Without looping, Previous on page 1 stays on 1.
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_PREV_PAGE).CurPage);
            OfficeCommandInfo reply = worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE);
            // Page 2 of 3 is the second-to-last page.
            Assert.Equal((2, 1), (reply.CurPage, reply.IsNextToLast));
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE).CurPage);
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE).CurPage);
            Assert.Equal(2, worker.Send(Command.OFFICE_COMMAND_PREV_PAGE).CurPage);
        }

        [Fact]
        public void LoopPlayWrapsUntilItIsTurnedOff()
        {
            using Worker worker = Open();
            worker.Send(Command.OFFICE_COMMAND_LOOP_PLAY);
            // With looping, Previous from page 1 wraps to 3 and the Next after it wraps back to 1;
            // once looping is off, the same Previous stays on 1.
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_PREV_PAGE).CurPage);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_NEXT_PAGE).CurPage);
            worker.Send(Command.OFFICE_COMMAND_NOT_LOOP_PLAY);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_PREV_PAGE).CurPage);
        }

        [Fact]
        public void GotoPageOutOfRangeKeepsThePage()
        {
            using Worker worker = Open();
            // Going to page 3 succeeds; pages 0 and 4 are both refused and keep page 3.
            OfficeCommandInfo reply = Goto(worker, 3);
            Assert.Equal((1, 3), (reply.Result, reply.CurPage));
            foreach (int page in new[] { 0, 4 })
            {
                reply = Goto(worker, page);
                Assert.Equal((0, 3), (reply.Result, reply.CurPage));
            }
        }

        [Fact]
        public void PageCountAndCurrentPage()
        {
            using Worker worker = Open();
            Goto(worker, 2);
            Assert.Equal(3, worker.Send(Command.OFFICE_COMMAND_GET_PAGE_COUNT).PageCount);
            // Asking for the page count must not trace GetCurrentPage; only the current-page
            // request adds that line, with the page number.
            Assert.DoesNotContain("GetCurrentPage", worker.Log());
            Assert.Equal(2, worker.Send(Command.OFFICE_COMMAND_GET_CUR_PAGE).CurPage);
            Assert.Contains("GetCurrentPage 2", worker.Log());
        }

        [Fact]
        public void ThePageIsFittedIntoTheWindowAndCentred()
        {
            using Worker worker = Open();
            // 1920 / 960 = 2 and 1200 / 540 ≈ 2.22, so a scale of 2 gives a 1920x1080 page with
            // (1200 − 1080) / 2 = 60 above it.
            OfficeCommandInfo reply = worker.Send(Command.OFFICE_COMMAND_SET_RESOLUTION, new OfficeCommandInfo { Width = 1920, Height = 1200 });
            Assert.Equal((1920, 1080, 0, 60), (reply.Width, reply.Height, reply.Left, reply.Top));
            worker.Send(Command.OFFICE_COMMAND_SET_RESOLUTION, new OfficeCommandInfo { Width = 480, Height = 800 });
            // 480x800 gives a scale of min(0.5, 1.48) = 0.5, a 480x270 page and a top margin of
            // (800 − 270) / 2 = 265. The resize with width 0 is refused, so the window stays
            // 480x800.
            worker.Send(Command.OFFICE_COMMAND_SET_RESOLUTION, new OfficeCommandInfo { Width = 0, Height = 600 });
            // All four size commands, the ORIGINAL ones included, are expected to answer the
            // fitted size and margins.
            foreach (Command command in new[] { Command.OFFICE_COMMAND_GET_WIDTH, Command.OFFICE_COMMAND_GET_HEIGHT,
                Command.OFFICE_COMMAND_GET_ORIGINAL_WIDTH, Command.OFFICE_COMMAND_GET_ORIGINAL_HEIGHT })
            {
                reply = worker.Send(command);
                Assert.Equal((480, 270, 0, 265), (reply.Width, reply.Height, reply.Left, reply.Top));
            }
        }

        [Fact]
        public void UpdatePageRedrawsTheCurrentPage()
        {
            using Worker worker = Open();
            Goto(worker, 2);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_UPDATE_PAGE).Result);
            Assert.Contains("ShowWindow draws page 2.", worker.Log());
        }

        [Fact]
        public void AutoplayPlaysTheMediaOfEachPageTheShowEnters()
        {
            using Worker worker = Open();
            // Autoplay plays only while the show runs. Going to page 3 while Stopped plays
            // nothing, then Start plays the one media of page 3. After autoplay is disabled,
            // entering page 1 plays neither Intro shape.
            worker.Send(Command.OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY);
            Goto(worker, 3);
            Assert.DoesNotContain("MediaPlayer plays", worker.Log());
            worker.Send(Command.OFFICE_COMMAND_START);
            Assert.Contains("MediaPlayer plays Outro video.", worker.Log());
            worker.Send(Command.OFFICE_COMMAND_DISABLE_RESOURCE_AUTOPLAY);
            Goto(worker, 1);
            Assert.DoesNotContain("MediaPlayer plays Intro", worker.Log());
        }

        [Fact]
        public void CurrentPageMediaIsPlayedAndStoppedByIndex()
        {
            using Worker worker = Open();
            // Index 1 on page 1 is its second shape, the audio one; the stop command is sent
            // without info and acts on index 0, the video.
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA, new OfficeCommandInfo { Index = 1 }).Result);
            Assert.Contains("MediaPlayer plays Intro sound.", worker.Log());
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA).Result);
            Assert.Contains("MediaPlayer stops Intro video.", worker.Log());
            // Index 2 is past page 1's two shapes, and page 2 has no media at all, so both calls
            // answer 0.
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA, new OfficeCommandInfo { Index = 2 }).Result);
            Goto(worker, 2);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA).Result);
        }

        [Fact]
        public void NoteTextIsThatOfTheAskedPage()
        {
            using Worker worker = Open();
            // The note text is that of the asked page, not the current one. Page 2 has no notes
            // page and page 4 is out of range, and both give an empty string.
            Assert.Equal("Thanks", worker.Send(Command.OFFICE_COMMAND_GET_PAGE_NOTE_TEXT, new OfficeCommandInfo { CurPage = 3 }).Text);
            Assert.Equal("", worker.Send(Command.OFFICE_COMMAND_GET_PAGE_NOTE_TEXT, new OfficeCommandInfo { CurPage = 2 }).Text);
            Assert.Equal("", worker.Send(Command.OFFICE_COMMAND_GET_PAGE_NOTE_TEXT, new OfficeCommandInfo { CurPage = 4 }).Text);
        }

        [Fact]
        public void SheetScrollCopyAndScaleCallsAnswerNothing()
        {
            using Worker worker = Open();
            // A presentation keeps the base answers for the sheet, scale and copy commands, and
            // scrolling down leaves it on page 1.
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_SWITCH_SHEET, new OfficeCommandInfo { Sheet = 1 }).Result);
            Assert.Equal(0u, worker.Send(Command.OFFICE_COMMAND_GET_SHEET_COUNT).SheetCount);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_SET_SCALE_VALUE, new OfficeCommandInfo { Index = 100 }).Result);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_GET_SCALE_VALUE).Result);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_COPY_RANGE).Result);
            Assert.Equal(0, worker.Send(Command.OFFICE_COMMAND_COPY_USED_RANGE).Result);
            Assert.Equal(1, worker.Send(Command.OFFICE_COMMAND_MOVE_SCROLL_DOWN).CurPage);
        }
    }
}
