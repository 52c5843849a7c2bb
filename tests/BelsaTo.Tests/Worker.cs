/*
 * Runs BelsaTo.dll under dotnet with standard error captured. The one-argument constructor also
 * connects as the client of the program's "<guid>_office_instance" pipe. Send writes one
 * serialized OfficeCommandInfo and parses one reply, except after release or destroy. Open passes
 * this worker's own log path so Log can read what the program wrote. Dispose asks the program to
 * end, kills it if needed, and deletes the log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using Google.Protobuf;
using Command = BelsaTo.OfficeCommunication.OFFICE_COMMAND_TYPE;

namespace BelsaTo.Tests
{
    // Starts the program as the README does (<guid> <ppt|excel>) and talks to it over its pipe.
    sealed class Worker : IDisposable
    {
        public Process Process { get; }
        /// <summary>
        /// Each worker gets its own file in the temp directory, so parallel tests never share a
        /// log.
        /// </summary>
        public string LogPath { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
        /// <summary>
        /// Stays null when the raw-argument constructor is used.
        /// </summary>
        private readonly NamedPipeClientStream m_pipe;

        public Worker(params string[] args)
        {
            // Only standard error is redirected, so the usage tests can read it.
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BelsaTo.dll"));
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            Process = Process.Start(start);
        }

        // Starts a worker of that kind and connects to its pipe.
        public Worker(string kind) : this(Guid.NewGuid().ToString("N"), kind)
        {
            // ArgumentList[0] is the dll path, so [1] is the guid this constructor passed. Connect
            // waits up to 20 seconds for the program to create the pipe.
            m_pipe = new NamedPipeClientStream(".", Process.StartInfo.ArgumentList[1] + "_office_instance", PipeDirection.InOut);
            m_pipe.Connect(20000);
        }

        public OfficeCommandInfo Send(Command type, OfficeCommandInfo command = null)
        {
            command ??= new OfficeCommandInfo();
            // Overwrites any Type the caller set on the object it passed in.
            command.Type = (int)type;
            byte[] data = command.ToByteArray();
            m_pipe.Write(data, 0, data.Length);
            m_pipe.Flush();
            // Both commands end the program, so no reply is read.
            if (type == Command.OFFICE_COMMAND_RELEASE || type == Command.OFFICE_COMMAND_DESTROY)
            {
                return null;
            }
            byte[] reply = new byte[4096];
            // The reply is parsed from whatever a single Read returns, at most 4096 bytes.
            int read = m_pipe.Read(reply, 0, reply.Length);
            // A zero-byte read means the program closed the pipe instead of answering.
            Assert.True(read > 0, "no reply to " + type);
            return OfficeCommandInfo.Parser.ParseFrom(reply, 0, read);
        }

        public OfficeCommandInfo Open(string path)
        {
            return Send(Command.OFFICE_COMMAND_CREATE, new OfficeCommandInfo { Path = path, LogPath = LogPath });
        }

        public string Log()
        {
            using FileStream stream = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream).ReadToEnd();
        }

        // Waits for the program to end by itself and gives its exit code.
        public int WaitForExit()
        {
            Assert.True(Process.WaitForExit(20000), "the program did not exit");
            return Process.ExitCode;
        }

        public void Dispose()
        {
            // Destroy is sent only to a live program on a connected pipe. An IOException from a
            // pipe that breaks meanwhile is ignored.
            if (m_pipe != null && m_pipe.IsConnected && !Process.HasExited)
            {
                try { Send(Command.OFFICE_COMMAND_DESTROY); } catch (IOException) { }
            }
            m_pipe?.Dispose();
            // Killing after 20 seconds ensures no program outlives its test.
            if (!Process.WaitForExit(20000))
            {
                Process.Kill();
            }
            // File.Delete does not throw when the log was never created.
            File.Delete(LogPath);
        }
    }
}
