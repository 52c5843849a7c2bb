/*
 * Declares the members shared by the office document instance classes: opening and closing a file,
 * playback and page navigation, scrolling, sizing, sheet switching, media control and scaling,
 * plus a delegate type that hands over byte data.
 */
using System;

namespace BelsaTo
{
    //包含所有实例类共同使用的成员
    internal interface OfficeInstanceBase
    {
        /// <summary>
        /// ppt_pid is passed by reference, so an implementation can write a value back to the
        /// caller's variable.
        /// </summary>
        int Open( string path, string password, string log_path, int flag, ref int ppt_pid );
        void Close();
        int Start();
        void Pause();
        void Stop();
        void Next();
        void Previous();
        void MoveScrollLeft();
        void MoveScrollRight();
        void MoveScrollUp();
        void MoveScrollDown();
        void SetLoopPlay( bool loop );
        int GetPageCount();
        int GetCurrentPage();
        int GetCurrentPageNoLog();
        bool GotoPage( int page );
        int GetWidth();
        int GetHeight();
        int GetLeftMargin();
        int GetTopMargin();
        bool SetResolution( int width, int height );
        bool UpdateImage();
        bool CopyRange();
        bool CopyUsedRange();
        /// <summary>
        /// Sheet indexes and counts are uint, so a negative index cannot be passed.
        /// </summary>
        bool SwitchSheet( uint sheet_index );
        uint GetSheetCount();
        uint GetCurrentSheetIndex();
        bool SetResourceAutoPlay( bool autoplay );
        bool PlayCurrentPageMedia( int index );
        bool StopCurrentPageMedia( int index );
        bool IsMSOffice();
        bool SetScaleValue( int scale_value );
        int GetScaleValue();
        bool IsNextToLast();
		string GetPageNoteText( int page );
    }
    /// <summary>
    /// size is passed apart from data, so a count can differ from the array's length; opaque
    /// carries a caller-chosen object back unchanged in type.
    /// </summary>
    internal delegate void pfunReadDataCallback( byte[] data, int size, object opaque );
}
