/*
 * Keeps the page, loop and play state shared by presentation and workbook instances, and turns
 * each call into a change of that state plus a call on the application's show window. Open sets up
 * tracing and checks the file, then lets the subclass open the document through OpenDocument, and
 * resets to Stopped on page 1, or page 0 when there are no pages. Start, Pause, Stop and Close
 * move between the PlayState values. Next and Previous go through GotoPage, so OnPageEntered runs
 * on every navigation step. Geometry is worked out on each call from the subclass's page size and
 * the window size, and SetResolution is the only thing that sets the window size.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BelsaTo
{
    //演示文稿与工作簿实例共同的规则: 打开, 页面, 循环, 播放状态, 窗口与几何
    //各自不支持的成员回答 false / 0 / 空
    abstract class OfficeInstance : OfficeInstanceBase
    {
        /// <summary>
        /// Start sets Running from any state while a document is open, Pause moves only Running to
        /// Paused, and Stop or Close return to Stopped.
        /// </summary>
        protected enum PlayState { Stopped, Running, Paused }

        /// <summary>
        /// There is one application object per instance, created with it and never replaced;
        /// subclasses reach its Window, Player and Clipboard through this field.
        /// </summary>
        protected readonly OfficeStandIn.Application m_app = new OfficeStandIn.Application();
        protected PlayState m_state = PlayState.Stopped;
        /// <summary>
        /// The listener is kept so that a later Open with a new log path can remove and dispose it
        /// before adding the next one.
        /// </summary>
        private TextWriterTraceListener m_log = null;
        /// <summary>
        /// Kept from Open and only written to the trace here.
        /// </summary>
        private int m_flag = 0;
        private bool m_loop = false;
        /// <summary>
        /// The current page, counted from 1; 0 means no page is current, either after Close or in a
        /// document without pages; only Open, Close and GotoPage change it.
        /// </summary>
        private int m_current_page = 0;

        /// <summary>
        /// OpenDocument reports failure by throwing, which Open catches; CloseDocument only drops
        /// the document, because Close has already closed the window.
        /// </summary>
        protected abstract bool IsOpen { get; }
        protected abstract void OpenDocument( string path, string password );
        protected abstract void CloseDocument();
        public abstract int GetPageCount();
        //页面自身的像素大小
        protected abstract int PageWidth { get; }
        protected abstract int PageHeight { get; }
        //当前页改变或放映开始时调用
        protected virtual void OnPageEntered( int page ) { }

        /// <summary>
        /// On success it returns 1 and sets ppt_pid to the application's process id. It returns 0
        /// and leaves ppt_pid untouched when the path is null, empty or not an existing file, or
        /// when OpenDocument throws. A failed Open has still replaced the log listener and m_flag,
        /// and keeps the earlier page and play state.
        /// </summary>
        public int Open( string path, string password, string log_path, int flag, ref int ppt_pid )
        {
            // An empty log_path keeps any earlier listener, so tracing goes on to the previous
            // file.
            if (!string.IsNullOrEmpty(log_path))
            {
                if (m_log != null)
                {
                    Trace.Listeners.Remove(m_log);
                    m_log.Dispose();
                }
                m_log = new TextWriterTraceListener(log_path);
                Trace.Listeners.Add(m_log);
                // AutoFlush is process-wide and makes each Trace.WriteLine reach the file at once,
                // so the log can be read while the process runs.
                Trace.AutoFlush = true;
            }
            m_flag = flag;
            Trace.WriteLine(string.Format("OfficeInstance Open (path={0}, flag={1}).", path, m_flag));

            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Trace.WriteLine(string.Format("OfficeInstance Open (path={0}) no such file.", path));
                return 0;
            }
            try
            {
                OpenDocument(path, password);
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("OfficeInstance Open (path={0}) failed, err={1}", path, e.Message));
                return 0;
            }

            // Only a successful open resets the state; for example, a 3-slide deck starts Stopped
            // on page 1.
            m_state = PlayState.Stopped;
            m_current_page = GetPageCount() > 0 ? 1 : 0;
            ppt_pid = m_app.ProcessId;
            return 1;
        }

        /// <summary>
        /// When nothing is open, only the state and page are reset. Otherwise the window closes
        /// before the document is dropped.
        /// </summary>
        public void Close()
        {
            if (IsOpen)
            {
                Trace.WriteLine("OfficeInstance Close.");
                m_app.Window.Close();
                CloseDocument();
            }
            m_state = PlayState.Stopped;
            m_current_page = 0;
        }

        /// <summary>
        /// Start does not move the page, so a show stopped on page 2 starts again on page 2.
        /// m_state becomes Running before OnPageEntered, so a subclass can tell that a show is
        /// running.
        /// </summary>
        public int Start()
        {
            if (!IsOpen)
            {
                return 0;
            }
            m_state = PlayState.Running;
            m_app.Window.Run();
            OnPageEntered(m_current_page);
            return 1;
        }

        /// <summary>
        /// Pause in Stopped or Paused does nothing and leaves the window alone.
        /// </summary>
        public void Pause()
        {
            if (m_state == PlayState.Running)
            {
                m_state = PlayState.Paused;
                m_app.Window.Pause();
            }
        }

        /// <summary>
        /// Stop works from Running or Paused and keeps the current page.
        /// </summary>
        public void Stop()
        {
            if (m_state != PlayState.Stopped)
            {
                m_state = PlayState.Stopped;
                m_app.Window.Close();
            }
        }

        /// <summary>
        /// With 3 pages, Next goes 2 → 3, then 3 → 1 when looping, or stays on 3 when not.
        /// </summary>
        public void Next()
        {
            if (m_current_page < GetPageCount())
            {
                GotoPage(m_current_page + 1);
            }
            else if (m_loop)
            {
                GotoPage(1);
            }
        }

        /// <summary>
        /// From page 1 it wraps to the last page only when looping, for example 1 → 3 in a 3-page
        /// document.
        /// </summary>
        public void Previous()
        {
            if (m_current_page > 1)
            {
                GotoPage(m_current_page - 1);
            }
            else if (m_loop)
            {
                GotoPage(GetPageCount());
            }
        }

        /// <summary>
        /// This is virtual so that a subclass can refuse looping by ignoring the call.
        /// </summary>
        public virtual void SetLoopPlay( bool loop )
        {
            m_loop = loop;
        }

        /// <summary>
        /// Returns the same value as GetCurrentPageNoLog but also traces it; the subclasses read
        /// the page through the NoLog form, which keeps their own lookups out of the log.
        /// </summary>
        public int GetCurrentPage()
        {
            Trace.WriteLine(string.Format("OfficeInstance GetCurrentPage {0}.", m_current_page));
            return m_current_page;
        }

        public int GetCurrentPageNoLog()
        {
            return m_current_page;
        }

        /// <summary>
        /// A page outside 1..GetPageCount() changes nothing and returns false. Any valid page, even
        /// the current one, sets the page and calls OnPageEntered.
        /// </summary>
        public bool GotoPage( int page )
        {
            if (page < 1 || page > GetPageCount())
            {
                return false;
            }
            m_current_page = page;
            OnPageEntered(page);
            return true;
        }

        /// <summary>
        /// For example, true on page 2 of 3. In a one-page document the target is page 0, which the
        /// page never is while the document is open.
        /// </summary>
        public bool IsNextToLast()
        {
            return m_current_page == GetPageCount() - 1;
        }

        //窗口未设置大小前, 等于页面自身大小
        protected int WindowWidth => m_app.Window.Width > 0 ? m_app.Window.Width : PageWidth;
        protected int WindowHeight => m_app.Window.Height > 0 ? m_app.Window.Height : PageHeight;

        //页面按比例放入窗口
        private double FitScale => PageWidth > 0 && PageHeight > 0 ? Math.Min((double)WindowWidth / PageWidth, (double)WindowHeight / PageHeight) : 0;

        /// <summary>
        /// The page width is multiplied by the smaller of the two window/page ratios and rounded.
        /// For example, a 960x540 page in a 1920x1200 window has ratios 2 and 2.22, so the scale is
        /// 2 and the size is 1920x1080. With no window size the scale is 1, and a zero page size
        /// gives a scale of 0.
        /// </summary>
        public virtual int GetWidth()
        {
            return (int)Math.Round(PageWidth * FitScale);
        }

        public virtual int GetHeight()
        {
            return (int)Math.Round(PageHeight * FitScale);
        }

        /// <summary>
        /// Half the spare width, by integer division; the top margin works the same way, so a
        /// 1920x1080 page in a 1920x1200 window gets left 0 and top (1200 − 1080) / 2 = 60.
        /// </summary>
        public int GetLeftMargin()
        {
            return (WindowWidth - GetWidth()) / 2;
        }

        public int GetTopMargin()
        {
            return (WindowHeight - GetHeight()) / 2;
        }

        /// <summary>
        /// Sizes of zero or less are refused and leave the window as it was. Nothing is cached, so
        /// the geometry getters read the new size on their next call.
        /// </summary>
        public bool SetResolution( int width, int height )
        {
            if (width <= 0 || height <= 0)
            {
                return false;
            }
            m_app.Window.Resize(width, height);
            return true;
        }

        /// <summary>
        /// Returns false before Open and after Close.
        /// </summary>
        public bool UpdateImage()
        {
            if (!IsOpen)
            {
                return false;
            }
            m_app.Window.Draw(m_current_page);
            return true;
        }

        public bool IsMSOffice()
        {
            return m_app.IsMicrosoftOffice;
        }

        public virtual void MoveScrollLeft() { }
        public virtual void MoveScrollRight() { }
        public virtual void MoveScrollUp() { }
        public virtual void MoveScrollDown() { }
        public virtual bool CopyRange() { return false; }
        public virtual bool CopyUsedRange() { return false; }
        public virtual bool SwitchSheet( uint sheet_index ) { return false; }
        public virtual uint GetSheetCount() { return 0; }
        public virtual uint GetCurrentSheetIndex() { return 0; }
        public virtual bool SetScaleValue( int scale_value ) { return false; }
        public virtual int GetScaleValue() { return 0; }
        public virtual bool SetResourceAutoPlay( bool autoplay ) { return false; }
        public virtual bool PlayCurrentPageMedia( int index ) { return false; }
        public virtual bool StopCurrentPageMedia( int index ) { return false; }
        public virtual string GetPageNoteText( int page ) { return string.Empty; }
    }
}
