/*
 * Hosts one office document instance behind a named pipe and turns each incoming protobuf
 * OfficeCommandInfo message into a call on that instance. Each reply is another OfficeCommandInfo
 * written back through the same pipe. Run derives the pipe name from the guid, initialises the
 * pipe server and hands it a static callback together with this object. The callback recovers the
 * object and dispatches on the numeric Type field. Most replies echo the request type and carry a
 * snapshot of current page, size, margins and the next-to-last flag beside a Result value. Run's
 * finally block and Exit both release the instance and the pipe, nulling each field so a later
 * release skips it.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;

namespace BelsaTo
{
    /// <summary>
    /// Owns one document instance and one pipe server for the lifetime of a Run call. It answers
    /// one request per callback invocation by building a fresh reply message rather than reusing
    /// state between requests.
    /// </summary>
    class OfficeCommunication
    {
        /// <summary>
        /// Only used to build the pipe name in Run, so two objects constructed with the same guid
        /// would ask for the same pipe name.
        /// </summary>
        private string m_guid = null;
        /// <summary>
        /// Supplied by the caller and closed by this class in Exit, in Run's finally block and on
        /// RELEASE or DESTROY commands. Every command handler dereferences it without a null check,
        /// so a null value surfaces as an exception caught in DoReadDataCallback.
        /// </summary>
        private OfficeInstanceBase m_office_instance = null;
        /// <summary>
        /// Set only when a CREATE command arrives and read afterwards only for log text. Before
        /// CREATE it is null, which string.Format prints as an empty string in the log lines.
        /// </summary>
        private string m_path = null;
        /// <summary>
        /// Created in the constructor but not initialised until Run calls Init. Exit and Run's
        /// cleanup call UnInit and then null the field, so cleanup runs at most once through those
        /// two paths.
        /// </summary>
        private NamePipeServerRW m_NamePipeServerRW = null;

        /// <summary>
        /// Wire codes carried in the Type field of OfficeCommandInfo; DoReadDataCallback casts the
        /// incoming int to this enum. An int that matches no member still casts, and then falls to
        /// the switch's default branch.
        /// </summary>
        public enum OFFICE_COMMAND_TYPE
        {
            /// <summary>
            /// Has no case in the dispatch switch, so a request of type 0 is ignored and gets no
            /// reply.
            /// </summary>
            OFFICE_COMMAND_NONE = 0,
            /// <summary>
            /// The only command that passes a path, password, log path and flag into the instance;
            /// its reply also carries page count, process id and an office-kind flag.
            /// </summary>
            OFFICE_COMMAND_CREATE = 1,
            /// <summary>
            /// Closes the instance and the pipe without sending a reply, like DESTROY.
            /// </summary>
            OFFICE_COMMAND_RELEASE = 2,
            /// <summary>
            /// Its reply carries the page snapshot only when the instance's Start returns exactly
            /// 1.
            /// </summary>
            OFFICE_COMMAND_START = 3,
            OFFICE_COMMAND_STOP = 4,
            OFFICE_COMMAND_NEXT_PAGE = 5,
            OFFICE_COMMAND_PREV_PAGE = 6,
            /// <summary>
            /// The requested page number travels in the request's CurPage field, not in a separate
            /// field.
            /// </summary>
            OFFICE_COMMAND_GOTO_PAGE = 7,
            /// <summary>
            /// Shares one handler with GET_ORIGINAL_WIDTH; the two differ only in the Type value
            /// echoed back.
            /// </summary>
            OFFICE_COMMAND_GET_WIDTH = 8,
            /// <summary>
            /// Shares one handler with GET_ORIGINAL_HEIGHT; the reply contents are built the same
            /// way for both.
            /// </summary>
            OFFICE_COMMAND_GET_HEIGHT = 9,
            OFFICE_COMMAND_GET_ORIGINAL_WIDTH = 10,
            OFFICE_COMMAND_GET_ORIGINAL_HEIGHT = 11,
            OFFICE_COMMAND_GET_PAGE_COUNT = 12,
            /// <summary>
            /// The only handler that reads the page through GetCurrentPage instead of
            /// GetCurrentPageNoLog.
            /// </summary>
            OFFICE_COMMAND_GET_CUR_PAGE = 13,
            /// <summary>
            /// The target width and height arrive in the request's Width and Height fields.
            /// </summary>
            OFFICE_COMMAND_SET_RESOLUTION = 14,
            OFFICE_COMMAND_UPDATE_PAGE = 15,
            OFFICE_COMMAND_LOOP_PLAY = 16,
            OFFICE_COMMAND_NOT_LOOP_PLAY = 17,
            OFFICE_COMMAND_MOVE_SCROLL_LEFT = 18,
            OFFICE_COMMAND_MOVE_SCROLL_RIGHT = 19,
            OFFICE_COMMAND_MOVE_SCROLL_UP = 20,
            OFFICE_COMMAND_MOVE_SCROLL_DOWN = 21,
            /// <summary>
            /// The boolean outcome of the copy is sent back as Result 1 or 0.
            /// </summary>
            OFFICE_COMMAND_COPY_RANGE = 22,
            OFFICE_COMMAND_COPY_USED_RANGE = 23,
            /// <summary>
            /// The target sheet arrives in the request's Sheet field.
            /// </summary>
            OFFICE_COMMAND_SWITCH_SHEET = 24,
            OFFICE_COMMAND_GET_SHEET_COUNT = 25,
            OFFICE_COMMAND_GET_SHEET_INDEX = 26,
            OFFICE_COMMAND_PAUSE = 27,
            OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY = 28,
            OFFICE_COMMAND_DISABLE_RESOURCE_AUTOPLAY = 29,
            /// <summary>
            /// The media index arrives in the request's Index field.
            /// </summary>
            OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA = 30,
            OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA = 31,
            /// <summary>
            /// The new scale value arrives in the request's Index field.
            /// </summary>
            OFFICE_COMMAND_SET_SCALE_VALUE = 32,
            /// <summary>
            /// The scale value is returned in the reply's Index field, and Result is 0 when that
            /// value is 0.
            /// </summary>
            OFFICE_COMMAND_GET_SCALE_VALUE = 33,
            /// <summary>
            /// The page number for the note arrives in CurPage; the reply carries Text and no page
            /// snapshot.
            /// </summary>
            OFFICE_COMMAND_GET_PAGE_NOTE_TEXT = 34,

            /// <summary>
            /// Value 65535; it is handled the same way as RELEASE and sends no reply.
            /// </summary>
            OFFICE_COMMAND_DESTROY = 0xFFFF,
        };        

        /// <summary>
        /// Only stores the arguments and allocates the pipe server object; no pipe is opened until
        /// Run. The caller keeps the guid stable so the pipe name can be predicted from it.
        /// </summary>
        public OfficeCommunication(string guid,  OfficeInstanceBase impl)
        {
            this.m_guid = guid;
            this.m_office_instance = impl;
            // Allocated here so Run can call Init on it; Exit or Run's cleanup later uninitialises
            // it and drops the reference.
            this.m_NamePipeServerRW = new NamePipeServerRW();            
        }

        /// <summary>
        /// Releases the document instance first and the pipe second. Each field is nulled after
        /// release, so calling Exit twice, or after Run's finally block, does nothing further.
        /// </summary>
        public void Exit()
        {
            // The null check makes this a no-op when Run's cleanup or an earlier Exit has already
            // released the instance.
            if (this.m_office_instance != null)
            {
                this.m_office_instance.Close();
                // Clearing the field is what stops Run's finally block from closing the same
                // instance a second time.
                this.m_office_instance = null;
            }

            // Same guard as above for the pipe, which may already have been released by Run's
            // cleanup.
            if (this.m_NamePipeServerRW != null)
            {
                this.m_NamePipeServerRW.UnInit();
                // Dropping the reference here prevents a second UnInit from Run's finally block.
                this.m_NamePipeServerRW = null;
            }
        }

        /// <summary>
        /// Opens the pipe, hands incoming messages to ReadDataCallback, and releases both resources
        /// when the pipe server's Run returns or throws. Because cleanup sits in finally, it also
        /// runs on the early return after a failed Init.
        /// </summary>
        public void Run()
        {
            // Declared outside try so it stays in scope for the whole method, though only the try
            // block reads it.
            string pipeName = string.Empty;

            try
            {
                Trace.WriteLine("BelsaTo 执行 OFFICE 实例.");

                // The pipe name is the guid with a fixed suffix, for example guid "abc" gives
                // "abc_office_instance", so the peer process must use the same guid to connect.
                pipeName = this.m_guid + "_office_instance";
                // The size argument is passed through unchanged to the pipe server's Init, whose
                // meaning for it is not shown here.
                if (!this.m_NamePipeServerRW.Init(pipeName, 1024))
                {
                    Trace.WriteLine("BelsaTo NamePipeServerRW.Init failed.");
                    // Returning inside try still runs the finally block, so a failed Init also
                    // closes the document instance.
                    return;
                }

                // The delegate wraps the static ReadDataCallback, and this object is passed as the
                // opaque value that the callback casts back to reach instance state.
                this.m_NamePipeServerRW.Run(new pfunReadDataCallback(ReadDataCallback), this);
            }
            catch (Exception e)
            {
                // Any exception from Init or the pipe server's Run is logged with its full text
                // and not rethrown, so callers of Run see a normal return.
                Trace.WriteLine(string.Format("BelsaTo NamePipeServerRW.Run failed,异常原因是: {0}.", e.ToString()));
            }
            finally
            {
                // Mirrors Exit; whichever of the two runs first does the release and nulls the
                // field so the other skips it.
                if (this.m_office_instance != null)
                {
                    this.m_office_instance.Close();
                    this.m_office_instance = null;
                }

                // The pipe is released after the document instance, the same order Exit uses.
                if (this.m_NamePipeServerRW != null)
                {
                    this.m_NamePipeServerRW.UnInit();
                    this.m_NamePipeServerRW = null;
                }
            }
        }

        /// <summary>
        /// Static entry point that the pipe server calls with each received message. It only routes
        /// the call to the instance method on the object supplied as opaque.
        /// </summary>
        static void ReadDataCallback(byte[] data, int size, object opaque)
        {
            // The as cast yields null when opaque is null or is not an OfficeCommunication,
            // instead of throwing.
            OfficeCommunication obj = opaque as OfficeCommunication;
            if (obj == null)
            {
                Trace.WriteLine("BelsaTo ReadDataCallback failed, obj is null.");
                // In that case no reply is written to the pipe, because there is no object whose
                // pipe could carry it.
                return;
            }

            // The size argument is forwarded as received.
            obj.DoReadDataCallback(data, size);
        }

        /// <summary>
        /// Parses one request, performs the matching action on the document instance and writes one
        /// reply through the pipe. On a normal run each handled case other than RELEASE and DESTROY
        /// writes a single reply, while NONE and unknown types write none. Any exception inside the
        /// switch is turned into a reply carrying the same Type and Result 0.
        /// </summary>
        private void DoReadDataCallback(byte[] data, int size)
        {
            // Kept outside try so the catch block can echo it. It stays 0 when parsing fails, so a
            // malformed message is answered with Type 0 and Result 0.
            int type = 0;

            try
            {
                // Google.Protobuf's ParseFrom throws on bytes that are not a valid encoding of the
                // message, which sends control to the catch block before type is assigned.
                OfficeCommandInfo officeCommandInfo = OfficeCommandInfo.Parser.ParseFrom(data);
                // Captured as the raw int, so the catch block can echo a value even when it
                // matches no enum member.
                type = officeCommandInfo.Type;

                // Casting an undefined int to an enum does not throw; such values fall through to
                // the default branch.
                OFFICE_COMMAND_TYPE cmdType = (OFFICE_COMMAND_TYPE)officeCommandInfo.Type;
                // Apart from GET_PAGE_NOTE_TEXT, CREATE and START, every replying case fills the
                // same snapshot: current page, width, height, left and top margins and a
                // next-to-last flag as 1 or 0.
                switch (cmdType)
                {
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_CREATE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_CREATE (path={0}) start.", officeCommandInfo.Path));

                            // The path is stored before Open runs, so later log lines show it even
                            // if opening fails.
                            this.m_path = officeCommandInfo.Path;

                            // Filled by reference inside Open and sent back as Pid; it stays 0 if
                            // Open does not assign it.
                            int process_id = 0;
                            // The int result is passed through to the reply unchanged rather than
                            // mapped to 1 or 0.
                            int result = this.m_office_instance.Open(officeCommandInfo.Path, officeCommandInfo.Password, officeCommandInfo.LogPath, officeCommandInfo.Flag, ref process_id);

                            // Object initializer assignments run in textual order, so every getter
                            // here runs after Open has returned. Index is reused to carry 1 when
                            // the instance reports a Microsoft Office backend and 0 otherwise.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                PageCount = this.m_office_instance.GetPageCount(),
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Pid = process_id ,
                                Index = this.m_office_instance.IsMSOffice() ? 1 : 0,
                                Result = result
                            };

                            // The reply is written whatever Open returned; the caller reads Result
                            // to learn the outcome.
                            var ret_byteArray = retData.ToByteArray(); 
                            // The length passed is the full serialized array length, so the whole
                            // message is sent.
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            // A nonzero result is logged with the word succeed, and zero with end;
                            // the reply sent above is the same either way.
                            if (result != 0)
                            {
                                Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_CREATE (path={0}) succeed.", officeCommandInfo.Path));
                            }
                            else
                            {
                                Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_CREATE (path={0}) end.", officeCommandInfo.Path));
                            }
                        }
                        break;
                    // Closes the instance and uninitialises the pipe without nulling either field
                    // and without writing any reply.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_RELEASE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_RELEASE (path={0}) start.", this.m_path));
                            // Close comes before UnInit, so the instance is shut before the pipe
                            // it was reached through.
                            this.m_office_instance.Close();
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_RELEASE (path={0}) finished.", this.m_path));
                            // After this the handler still logs using m_path, which does not touch
                            // the pipe.
                            this.m_NamePipeServerRW.UnInit();
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_RELEASE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The reply's content depends on Start's return value, unlike the other action
                    // commands that report Result 1 unconditionally.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_START:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_START (path={0}) start.", this.m_path));

                            // Start returns an int status, which is forwarded as Result.
                            int result = this.m_office_instance.Start();
                            // Only Type is set at first; the snapshot fields are added below when
                            // Start reports 1.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type
                            };
                            // For example, Start returning 1 produces a full snapshot, while 0 or
                            // 2 produce a reply with only Type and Result, leaving the other
                            // fields at their defaults.
                            if (result == 1)
                            {
                                retData.CurPage = this.m_office_instance.GetCurrentPageNoLog();
                                retData.Width = this.m_office_instance.GetWidth();
                                retData.Height = this.m_office_instance.GetHeight();
                                retData.Left = this.m_office_instance.GetLeftMargin();
                                retData.Top = this.m_office_instance.GetTopMargin();
                                retData.IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0;
                            }
                            // Result is assigned after the optional snapshot, so it is present in
                            // both shapes of the reply.
                            retData.Result = result;

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_START (path={0}) end.", this.m_path));
                        }
                        break;
                    // Pause has no return value here, so the reply reports Result 1 as long as no
                    // exception is thrown.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_PAUSE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PAUSE (path={0}) start.", this.m_path));

                            // The snapshot below is read after Pause, so it reflects the state
                            // once pausing has been applied.
                            this.m_office_instance.Pause();
                            // The fixed Result 1 means a failure can only be reported through an
                            // exception reaching the catch block, which answers with Result 0.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };                            

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PAUSE (path={0}) end.", this.m_path));
                        }
                        break;
                    // Same reply shape as PAUSE; the state after Stop is reported with Result 1.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_STOP:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_STOP (path={0}) start.", this.m_path));

                            // Stop is invoked before the initializer below, so CurPage reflects
                            // the page after stopping.
                            this.m_office_instance.Stop();

                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_STOP (path={0}) end.", this.m_path));
                        }
                        break;
                    // Advances the instance and reports the new position; IsNextToLast lets the
                    // caller see whether one more step is left.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_NEXT_PAGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_NEXT_PAGE (path={0}) start.", this.m_path));

                            // Next has no return value used here, so a move that cannot happen
                            // still reports Result 1.
                            this.m_office_instance.Next();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_NEXT_PAGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // Mirror of NEXT_PAGE for moving back one step.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_PREV_PAGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PREV_PAGE (path={0}) start.", this.m_path));

                            // As with Next, the outcome of Previous is not inspected and the
                            // snapshot shows where the instance ended up.
                            this.m_office_instance.Previous();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PREV_PAGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The four scroll commands share one pattern: call the scroll method, then
                    // report the snapshot with Result 1.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_MOVE_SCROLL_LEFT:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_LEFT (path={0}) start.", this.m_path));

                            // Margins read afterwards in the initializer are how the caller learns
                            // the new scroll position.
                            this.m_office_instance.MoveScrollLeft();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_LEFT (path={0}) end.", this.m_path));
                        }
                        break;
                    // Same pattern as MOVE_SCROLL_LEFT with the opposite horizontal direction.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_MOVE_SCROLL_RIGHT:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_RIGHT (path={0}) start.", this.m_path));

                            this.m_office_instance.MoveScrollRight();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_RIGHT (path={0}) end.", this.m_path));
                        }
                        break;
                    // Same pattern as the horizontal scroll commands, moving up.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_MOVE_SCROLL_UP:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_UP (path={0}) start.", this.m_path));

                            this.m_office_instance.MoveScrollUp();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_UP (path={0}) end.", this.m_path));
                        }
                        break;
                    // Same pattern as MOVE_SCROLL_UP, moving down.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_MOVE_SCROLL_DOWN:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_DOWN (path={0}) start.", this.m_path));

                            this.m_office_instance.MoveScrollDown();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_MOVE_SCROLL_DOWN (path={0}) end.", this.m_path));
                        }
                        break;
                    // Unlike the scroll commands, the boolean outcome of the copy is reported
                    // rather than a fixed 1.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_COPY_RANGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_COPY_RANGE (path={0}) start.", this.m_path));

                            // true becomes Result 1 and false becomes Result 0.
                            int result = this.m_office_instance.CopyRange() ? 1 : 0;
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_COPY_RANGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // Same reply shape as COPY_RANGE, with the outcome taken from CopyUsedRange.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_COPY_USED_RANGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_COPY_USED_RANGE (path={0}) start.", this.m_path));

                            // The boolean is mapped to 1 or 0 before the reply is built.
                            int result = this.m_office_instance.CopyUsedRange() ? 1 : 0;

                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_COPY_USED_RANGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The requested page comes in CurPage and the reply's CurPage holds the page
                    // actually reached, so the two can differ when GotoPage fails.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GOTO_PAGE:
                        {
                            // The log line includes the requested page so a failed jump can be
                            // matched to its target.
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GOTO_PAGE (path={0}, goto={1}) start.", this.m_path, officeCommandInfo.CurPage));

                            // For example, a request with CurPage 5 that GotoPage rejects gives
                            // Result 0 while CurPage reports whatever page the instance is on.
                            int result = this.m_office_instance.GotoPage(officeCommandInfo.CurPage) ? 1 : 0;
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GOTO_PAGE (path={0}, goto={1}) end.", this.m_path, officeCommandInfo.CurPage));
                        }
                        break;
                    // Both width requests fall into one handler and the reply echoes the incoming
                    // Type, so the caller can tell which it asked for even though the fields are
                    // built identically.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_WIDTH:
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_ORIGINAL_WIDTH:
                        {
                            // The log line names GET_WIDTH for both command types handled here.
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_WIDTH (path={0}) start.", this.m_path));
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_WIDTH (path={0}) end.", this.m_path));
                        }
                        break;
                    // Like the width case, both height requests share one handler and return the
                    // full snapshot.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_HEIGHT:
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_ORIGINAL_HEIGHT:
                        {
                            // The log names GET_HEIGHT for both command types handled here.
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_HEIGHT (path={0}) start.", this.m_path));
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_HEIGHT (path={0}) end.", this.m_path));
                        }
                        break;
                    // The only snapshot reply that also sets PageCount; other replies except
                    // CREATE leave it at its default.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_PAGE_COUNT:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_PAGE_COUNT (path={0}) start.", this.m_path));
                            // Read before the initializer, so the count is taken ahead of the
                            // snapshot getters.
                            int pageCount = this.m_office_instance.GetPageCount();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                PageCount = pageCount,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_PAGE_COUNT (path={0}) end.", this.m_path));
                        }
                        break;
                    // The one case that reads the page through GetCurrentPage instead of the NoLog
                    // variant used everywhere else.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_CUR_PAGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_CUR_PAGE (path={0}) start.", this.m_path));
                            // The initializer sets CurPage after the size and margin fields, so
                            // GetCurrentPage runs after those getters.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                CurPage = this.m_office_instance.GetCurrentPage(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_CUR_PAGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The requested size travels in the request's Width and Height fields, and the
                    // reply's Width and Height are read back after applying it.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_SET_RESOLUTION:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SET_RESOLUTION (path={0}, width={1}, height={2}) start.", this.m_path, officeCommandInfo.Width, officeCommandInfo.Height));
                            // SetResolution's outcome is not inspected, so the reply reports
                            // Result 1 unless an exception is thrown.
                            this.m_office_instance.SetResolution(officeCommandInfo.Width, officeCommandInfo.Height);

                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SET_RESOLUTION (path={0}, width={1}, height={2}) end.", this.m_path, officeCommandInfo.Width, officeCommandInfo.Height));
                        }
                        break;
                    // Asks the instance to refresh its image and then reports the snapshot with
                    // Result 1.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_UPDATE_PAGE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_UPDATE_PAGE (path={0}) start.", this.m_path));
                            // The snapshot is read after UpdateImage returns, so it reflects the
                            // refreshed state.
                            this.m_office_instance.UpdateImage();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_UPDATE_PAGE (path={0}) end.", this.m_path));
                        }
                        break;
                    // LOOP_PLAY and NOT_LOOP_PLAY differ only in the boolean passed to
                    // SetLoopPlay.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_LOOP_PLAY:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_LOOP_PLAY (path={0}) start.", this.m_path));
                            // The setting is applied before the snapshot is read; its effect is
                            // not reflected in any reply field.
                            this.m_office_instance.SetLoopPlay(true);
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_LOOP_PLAY (path={0}) end.", this.m_path));
                        }
                        break;
                    // Turns loop playback off with the same reply shape as LOOP_PLAY.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_NOT_LOOP_PLAY:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_NOT_LOOP_PLAY (path={0}) start.", this.m_path));
                            this.m_office_instance.SetLoopPlay(false);
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_NOT_LOOP_PLAY (path={0}) end.", this.m_path));
                        }
                        break;
                    // The sheet selector comes from the request's Sheet field and the outcome is
                    // reported as Result 1 or 0.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_SWITCH_SHEET:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SWITCH_SHEET (path={0}) start.", this.m_path));
                            // Switching sheets can change size and margins, which is why the
                            // snapshot is built after this call.
                            bool result = this.m_office_instance.SwitchSheet(officeCommandInfo.Sheet);
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result ? 1 : 0
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SWITCH_SHEET (path={0}) end.", this.m_path));
                        }
                        break;
                    // Returns the active sheet in the reply's Sheet field alongside the usual
                    // snapshot.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_SHEET_INDEX:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SHEET_INDEX (path={0}) start.", this.m_path));
                            // Sheet is listed first in the initializer, so GetCurrentSheetIndex
                            // runs before the other getters.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Sheet = this.m_office_instance.GetCurrentSheetIndex(),
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SHEET_INDEX (path={0}) end.", this.m_path));
                        }
                        break;
                    // SheetCount is unsigned, matching the uint returned by GetSheetCount.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_SHEET_COUNT:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SHEET_COUNT (path={0}) start.", this.m_path));
                            // Read before the initializer so the count is taken ahead of the
                            // snapshot getters.
                            uint sheetCount = this.m_office_instance.GetSheetCount();
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                SheetCount = sheetCount,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SHEET_COUNT (path={0}) end.", this.m_path));
                        }
                        break;
                    // ENABLE and DISABLE_RESOURCE_AUTOPLAY differ only in the boolean passed to
                    // SetResourceAutoPlay.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY (path={0}) start.", this.m_path));
                            // The setting has no return value here; the reply reports Result 1.
                            this.m_office_instance.SetResourceAutoPlay(true);
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_ENABLE_RESOURCE_AUTOPLAY (path={0}) end.", this.m_path));
                        }
                        break;
                    // Turns resource autoplay off with the same reply shape as the enable case.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_DISABLE_RESOURCE_AUTOPLAY:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_DISABLE_RESOURCE_AUTOPLAY (path={0}) start.", this.m_path));
                            this.m_office_instance.SetResourceAutoPlay(false);
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_DISABLE_RESOURCE_AUTOPLAY (path={0}) end.", this.m_path));
                        }
                        break;
                    // The media index arrives in Index, and the reply's Index is left unset, so
                    // the caller learns the outcome only through Result.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA (path={0}) start.", this.m_path));
                            // true from PlayCurrentPageMedia becomes Result 1 and false becomes
                            // Result 0.
                            int result = this.m_office_instance.PlayCurrentPageMedia(officeCommandInfo.Index) ? 1 : 0;
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_PLAY_CURRENT_PAGE_MEDIA (path={0}) end.", this.m_path));
                        }
                        break;
                    // Counterpart of PLAY_CURRENT_PAGE_MEDIA, taking the same Index argument.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA (path={0}) start.", this.m_path));
                            // The boolean outcome is mapped to 1 or 0 before the reply is built.
                            int result = this.m_office_instance.StopCurrentPageMedia(officeCommandInfo.Index) ? 1 : 0;
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_STOP_CURRENT_PAGE_MEDIA (path={0}) end.", this.m_path));
                        }
                        break;
                    // The requested scale arrives in Index; the reply does not echo it and reports
                    // only whether SetScaleValue accepted it.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_SET_SCALE_VALUE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SET_SCALE_VALUE (path={0}) start.", this.m_path));
                            // Passes the raw Index value through; any range check is left to the
                            // instance.
                            int result = this.m_office_instance.SetScaleValue(officeCommandInfo.Index) ? 1 : 0;
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                CurPage = this.m_office_instance.GetCurrentPageNoLog(),
                                Width = this.m_office_instance.GetWidth(),
                                Height = this.m_office_instance.GetHeight(),
                                Left = this.m_office_instance.GetLeftMargin(),
                                Top = this.m_office_instance.GetTopMargin(),
                                IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0,
                                Result = result
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_SET_SCALE_VALUE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The scale value itself is sent back in Index, and Result is derived from it
                    // rather than from a separate status.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_SCALE_VALUE:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SCALE_VALUE (path={0}) start.", this.m_path));

                            // Index is set first so the Result computed below can read it from the
                            // reply object.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                Index = this.m_office_instance.GetScaleValue()
                            };

                            // For example, a scale of 100 gives Result 1 and a scale of 0 gives
                            // Result 0; any nonzero value counts as success.
                            int result = (retData.Index == 0) ? 0 : 1;
                            retData.CurPage = this.m_office_instance.GetCurrentPageNoLog();
                            retData.Width = this.m_office_instance.GetWidth();
                            retData.Height = this.m_office_instance.GetHeight();
                            retData.Left = this.m_office_instance.GetLeftMargin();
                            retData.Top = this.m_office_instance.GetTopMargin();
                            retData.IsNextToLast = this.m_office_instance.IsNextToLast() ? 1 : 0;
                            retData.Result = result;

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_SCALE_VALUE (path={0}) end.", this.m_path));
                        }
                        break;
                    // The only replying case without the snapshot: the reply holds Type, the note
                    // Text and Result 1.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_GET_PAGE_NOTE_TEXT:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_PAGE_NOTE_TEXT (path={0}) start.", this.m_path));

                            // The page is taken from the request's CurPage field and passed
                            // directly to GetPageNoteText.
                            OfficeCommandInfo retData = new OfficeCommandInfo()
                            {
                                Type = officeCommandInfo.Type,
                                Text = this.m_office_instance.GetPageNoteText(officeCommandInfo.CurPage),
                                Result = 1
                            };

                            var ret_byteArray = retData.ToByteArray();
                            this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_GET_PAGE_NOTE_TEXT (path={0}) end.", this.m_path));
                        }
                        break;
                    // Handled the same way as RELEASE: close the instance, uninitialise the pipe,
                    // send no reply.
                    case OFFICE_COMMAND_TYPE.OFFICE_COMMAND_DESTROY:
                        {
                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_DESTROY (path={0}) start.", this.m_path));

                            // The instance is closed before the pipe is uninitialised, matching
                            // the order in Exit and RELEASE.
                            this.m_office_instance.Close();

                            // The pipe field is not nulled here, unlike in Exit.
                            this.m_NamePipeServerRW.UnInit();

                            Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback OFFICE_COMMAND_DESTROY (path={0}) end.", this.m_path));
                        }
                        break;
                    // Reached for NONE and for any Type value outside the enum; nothing is done
                    // and no reply is written.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // type holds 0 if parsing failed, or the request's raw Type value if a handler
                // threw.
                Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback type={0} (path={1}) Exception, err:{2}.", type, this.m_path, e.ToString()));

                // The error reply carries only Type and Result 0, so the caller receives no
                // snapshot for a failed command.
                OfficeCommandInfo retData = new OfficeCommandInfo()
                {
                    Type = type,
                    Result = 0                   
                };

                // The error reply goes through the same pipe object as normal replies.
                var ret_byteArray = retData.ToByteArray();
                this.m_NamePipeServerRW.WriteData(ret_byteArray, ret_byteArray.Length);

                Trace.WriteLine(string.Format("OfficeCommunication::DoReadDataCallback Exception finished. type={0}", type));
            }

        }
    }
}
