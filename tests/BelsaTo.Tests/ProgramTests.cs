/*
 * Tests the program as a separate process. Bad arguments should print usage and exit with 1.
 * Destroy or release, SIGINT, or a client closing the pipe should each end it with exit code 0.
 * Tests that need the pipe use the one-argument Worker constructor; the others pass raw arguments.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using Command = BelsaTo.OfficeCommunication.OFFICE_COMMAND_TYPE;

namespace BelsaTo.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// None of these argument lists is a guid followed by ppt or excel, so the program must
        /// write usage to standard error and exit with 1. The raw-argument constructor used here
        /// never connects a pipe.
        /// </summary>
        [Theory]
        [InlineData()]
        [InlineData("1234")]
        [InlineData("1234", "word")]
        public void StartWithoutGuidAndKnownKindPrintsUsage(params string[] args)
        {
            using Worker worker = new Worker(args);
            Assert.StartsWith("usage:", worker.Process.StandardError.ReadToEnd());
            Assert.Equal(1, worker.WaitForExit());
        }

        [Theory]
        [InlineData("ppt", (int)Command.OFFICE_COMMAND_DESTROY)]
        [InlineData("excel", (int)Command.OFFICE_COMMAND_RELEASE)]
        public void DestroyAndReleaseCloseTheDocumentAndEndTheProgram(string kind, int command)
        {
            using Worker worker = new Worker(kind);
            // The document type matches the worker's kind, so the create must report Result 1
            // before the ending command is sent.
            string path = kind == "ppt" ? Documents.Presentation((null, new string[0])) : Documents.Workbook(new[] { new[] { "a" } });
            Assert.Equal(1, worker.Open(path).Result);
            worker.Send((Command)command);
            Assert.Equal(0, worker.WaitForExit());
            Assert.Contains("OfficeInstance Close.", worker.Log());
        }

        [Fact]
        public void InterruptEndsTheProgram()
        {
            using Worker worker = new Worker("ppt");
            // Sends SIGINT through the kill executable, so this test needs a system that has one.
            Process.Start("kill", new[] { "-INT", worker.Process.Id.ToString() }).WaitForExit();
            Assert.Equal(0, worker.WaitForExit());
        }

        [Fact]
        public void ClosingThePipeEndsTheProgram()
        {
            // Uses the raw-argument constructor with its own guid so the test owns the client
            // pipe, named as Worker(kind) names it.
            string guid = Guid.NewGuid().ToString("N");
            using Worker worker = new Worker(guid, "ppt");
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", guid + "_office_instance", PipeDirection.InOut))
            {
                // Disposing right after connecting closes the client end without any command being
                // sent.
                pipe.Connect(20000);
            }
            Assert.Equal(0, worker.WaitForExit());
        }
    }
}
