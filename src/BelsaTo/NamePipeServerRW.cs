/*
 * Runs a single-instance, two-way named-pipe server that relays incoming bytes to a caller's
 * callback and lets the caller write replies. Init creates the pipe and blocks until a client
 * connects. Run then loops on reads until the client disconnects or UnInit is called. UnInit can
 * be called from another thread: it sets the stop flag, wakes a pending wait with a throwaway
 * client, and closes the pipe. Afterwards WriteData returns false.
 */
using System;
using System.IO.Pipes;
using System.Diagnostics;

namespace BelsaTo
{
    class NamePipeServerRW
    {
        public bool Init(string pipe_name,int max_size)
        {
            try
            {
                m_need_close = false;
                m_pipe_name = pipe_name;
                System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW Start Init NamePipe ({0}).", pipe_name));
                // The last argument allows only one server instance under this name, so one client
                // is served at a time.
                m_pipe_server = new NamedPipeServerStream(pipe_name, PipeDirection.InOut, 1);
                System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW Wait connect NamePipe ({0}).", pipe_name));
                m_max_len = max_size;
                // This buffer is allocated once and reused by every Read in Run, so each read
                // delivers at most max_size bytes.
                m_data = new byte[m_max_len];
                // This flag lets UnInit know that WaitForConnection is blocking and must be
                // released by a client connection.
                m_pipe_is_waiting = true;
                m_pipe_server.WaitForConnection();
                m_pipe_is_waiting = false;

                // The wait may have ended only because UnInit connected its throwaway client, so
                // this check turns that wake-up into a false return.
                if (m_need_close)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW Init NamePipe ({0}) need Exit.", pipe_name));

                    return false;
                }

                if (m_pipe_server.IsConnected)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW already connected NamePipe ({0}).", pipe_name));
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW not connect NamePipe ({0}).", pipe_name));
                }
                return true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW open NamePipe ({0}) Failed, err={1}", pipe_name, e.ToString()));
                return false;
            }
        }
        public void UnInit()
        {
            try
            {
                // This is set before the wait is released or the pipe is closed, so Init and Run
                // see the stop request when they resume.
                m_need_close = true;
                if (m_pipe_server != null)
                {
                    if (m_pipe_is_waiting)
                    {
                        using (NamedPipeClientStream Closeclient = new NamedPipeClientStream(m_pipe_name))
                        {
                            // The one-millisecond timeout keeps shutdown from hanging; a timeout
                            // is ignored because the connection only serves to end the server's
                            // wait.
                            try { Closeclient.Connect(1); } catch (TimeoutException) { }
                        }
                    }
                    if (m_pipe_server.IsConnected)
                    {
                        m_pipe_server.Disconnect();
                    }

                    m_pipe_server.Close();
                    m_pipe_server = null;
                }

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW UnInit NamePipe Failed, err={0}", e.ToString()));
            }
        }
        public void Run(pfunReadDataCallback callback,object opaque)
        {
            try
            {
                if (m_pipe_server != null)
                {
                    while (!m_need_close)
                    {
                        // This blocks until data arrives. It returns 0 once the client closes its
                        // end, which ends the loop.
                        int read_ret = m_pipe_server.Read(m_data, 0, m_max_len);

                        if (m_need_close || read_ret == 0)
                        {
                            break;
                        }

                        if (callback!=null &&  read_ret>0)
                        {
                            // A fresh array of exactly read_ret bytes is handed over because the
                            // next Read overwrites m_data.
                            byte[] src = new byte[read_ret];
                            for (int i = 0; i < read_ret; i++)
                            {
                                src[i] = m_data[i];
                            }
                            callback(src, read_ret,opaque);
                        }
                    }
                }
                Trace.WriteLine("NamePipeServerRW Run NamePipe Finished.");
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("NamePipeServerRW Run NamePipe Exception, err={0}", e.ToString()));
            }
        }

        /// <summary>
        /// Unlike the other methods, this lets exceptions from Write or Flush reach the caller. It
        /// returns false before Init or after UnInit.
        /// </summary>
        public bool WriteData(byte[] data, int data_size)
        {
            if (m_pipe_server != null)
            {
                m_pipe_server.Write(data, 0, data_size);
                m_pipe_server.Flush();
                return true;
            }
            return false;
        }

        private NamedPipeServerStream m_pipe_server;
        private String m_pipe_name;
        private bool m_pipe_is_waiting;
        private bool m_need_close;
        private byte[] m_data;
        private int m_max_len;
    }
}
