/*
 * Maps pages to the slides of one opened presentation and adds media playback to the shared page
 * logic. Slide sizes in points become page pixels. The current page picks the slide whose media
 * list PlayCurrentPageMedia and StopCurrentPageMedia index into. OnPageEntered plays every media
 * shape of a slide that a running show enters, as long as autoplay is on.
 */
using System;
using System.Diagnostics;

namespace BelsaTo
{
    //演示文稿实例: 页面为幻灯片
    class PresentationInstance : OfficeInstance
    {
        /// <summary>
        /// Null whenever no presentation is open; IsOpen and the page count both depend on it.
        /// </summary>
        private OfficeStandIn.Presentation m_presentation = null;
        /// <summary>
        /// Set only by SetResourceAutoPlay and kept across Open and Close.
        /// </summary>
        private bool m_autoplay = false;

        protected override bool IsOpen => m_presentation != null;

        protected override void OpenDocument( string path, string password )
        {
            m_presentation = m_app.OpenPresentation(path, password);
        }

        protected override void CloseDocument()
        {
            m_presentation = null;
        }

        public override int GetPageCount()
        {
            return m_presentation == null ? 0 : m_presentation.Slides.Count;
        }

        //幻灯片大小以磅计, 按 96 dpi 换算为像素
        protected override int PageWidth => m_presentation == null ? 0 : (int)Math.Round(m_presentation.SlideWidth * 96 / 72);
        /// <summary>
        /// For example, a 720x405-point slide becomes 720 × 96 / 72 = 960 by 540 pixels.
        /// </summary>
        protected override int PageHeight => m_presentation == null ? 0 : (int)Math.Round(m_presentation.SlideHeight * 96 / 72);

        /// <summary>
        /// Always returns true, even with nothing open; the flag only matters in OnPageEntered.
        /// </summary>
        public override bool SetResourceAutoPlay( bool autoplay )
        {
            m_autoplay = autoplay;
            return true;
        }

        //自动播放开启时, 放映进入的每一页播放其媒体
        protected override void OnPageEntered( int page )
        {
            // page > 0 skips documents without slides. Because of the Running check, GotoPage
            // while Stopped or Paused plays nothing, and Start plays the current slide's media.
            if (m_autoplay && m_state == PlayState.Running && page > 0)
            {
                foreach (string media in m_presentation.Slides[page - 1].MediaShapes)
                {
                    m_app.Player.Play(media);
                }
            }
        }

        public override bool PlayCurrentPageMedia( int index )
        {
            return CurrentPageMedia(index, m_app.Player.Play);
        }

        public override bool StopCurrentPageMedia( int index )
        {
            return CurrentPageMedia(index, m_app.Player.Stop);
        }

        //当前页第 index 个媒体 (从 0 开始)
        private bool CurrentPageMedia( int index, Action<string> action )
        {
            int page = GetCurrentPageNoLog();
            // The page test short-circuits first, so Slides is only indexed with a page of 1 or
            // more; index counts from 0 within that slide's media list.
            if (page < 1 || index < 0 || index >= m_presentation.Slides[page - 1].MediaShapes.Count)
            {
                Trace.WriteLine(string.Format("PresentationInstance no media {0} on page {1}.", index, page));
                return false;
            }
            action(m_presentation.Slides[page - 1].MediaShapes[index]);
            return true;
        }

        /// <summary>
        /// An out-of-range page, or any page when nothing is open, gives an empty string; a slide
        /// without a notes page gives its empty NotesText.
        /// </summary>
        public override string GetPageNoteText( int page )
        {
            if (page < 1 || page > GetPageCount())
            {
                return string.Empty;
            }
            return m_presentation.Slides[page - 1].NotesText;
        }
    }
}
