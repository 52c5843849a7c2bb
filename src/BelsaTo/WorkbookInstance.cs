/*
 * Treats each worksheet of one opened workbook as a page and adds scrolling per sheet, a zoom
 * value and copying to the clipboard. Each sheet keeps its own top-left cell in two arrays indexed
 * by the current page minus one, so going back to a sheet restores its scroll position. The page
 * size comes from the sheet's last used row and column at fixed cell sizes. Width and height
 * report the whole window rather than a fitted page, and looping is refused.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace BelsaTo
{
    //工作簿实例: 页面为工作表, 窗口铺满其大小
    class WorkbookInstance : OfficeInstance
    {
        //默认单元格的像素大小
        private const int CellWidth = 64;
        private const int CellHeight = 20;

        /// <summary>
        /// Null whenever no workbook is open.
        /// </summary>
        private OfficeStandIn.Workbook m_workbook = null;
        //每个工作表窗口左上角的单元格, 从 1 开始
        private int[] m_top_row = null;
        private int[] m_left_column = null;
        /// <summary>
        /// Zoom in percent, from 10 to 400 and reset to 100 by each Open; only CopyRange uses it.
        /// </summary>
        private int m_scale = 100;

        protected override bool IsOpen => m_workbook != null;

        protected override void OpenDocument( string path, string password )
        {
            // Both arrays are sized from the sheet count, so every index that Sheet yields for a
            // valid page has an entry.
            m_workbook = m_app.OpenWorkbook(path, password);
            m_top_row = Enumerable.Repeat(1, m_workbook.Worksheets.Count).ToArray();
            m_left_column = Enumerable.Repeat(1, m_workbook.Worksheets.Count).ToArray();
            m_scale = 100;
        }

        protected override void CloseDocument()
        {
            m_workbook = null;
        }

        public override int GetPageCount()
        {
            return m_workbook == null ? 0 : m_workbook.Worksheets.Count;
        }

        /// <summary>
        /// The current sheet counted from 0, or −1 when no page is current.
        /// </summary>
        private int Sheet => GetCurrentPageNoLog() - 1;

        //工作表自身大小: 从 A1 到已用区域末尾, 至少一个单元格
        protected override int PageWidth => m_workbook == null ? 0 : Math.Max(1, m_workbook.Worksheets[Sheet].LastColumn) * CellWidth;
        /// <summary>
        /// For example, a sheet used up to C5 is 3 × 64 = 192 by 5 × 20 = 100 pixels; an empty
        /// sheet, whose last row and column are 0, counts as one 64x20 cell.
        /// </summary>
        protected override int PageHeight => m_workbook == null ? 0 : Math.Max(1, m_workbook.Worksheets[Sheet].LastRow) * CellHeight;

        /// <summary>
        /// The sheet fills the window, so no fitting scale applies, and the margins worked out from
        /// these values are 0.
        /// </summary>
        public override int GetWidth()
        {
            return WindowWidth;
        }

        public override int GetHeight()
        {
            return WindowHeight;
        }

        //工作表不循环
        public override void SetLoopPlay( bool loop ) { }

        /// <summary>
        /// The sheet index counts from 1, like pages. Values above int.MaxValue are refused before
        /// the cast, so they cannot wrap to a negative page, and GotoPage refuses 0 or anything
        /// past the count.
        /// </summary>
        public override bool SwitchSheet( uint sheet_index )
        {
            return sheet_index <= int.MaxValue && GotoPage((int)sheet_index);
        }

        public override uint GetSheetCount()
        {
            return (uint)GetPageCount();
        }

        /// <summary>
        /// 0 when no sheet is current.
        /// </summary>
        public override uint GetCurrentSheetIndex()
        {
            return (uint)GetCurrentPageNoLog();
        }

        public override void MoveScrollLeft()
        {
            Scroll(m_left_column, -1);
        }

        public override void MoveScrollRight()
        {
            Scroll(m_left_column, 1);
        }

        public override void MoveScrollUp()
        {
            Scroll(m_top_row, -1);
        }

        public override void MoveScrollDown()
        {
            Scroll(m_top_row, 1);
        }

        //窗口左上角移动一行或一列, 不越过 A1
        private void Scroll( int[] cells, int step )
        {
            // Moving left from column 1 or up from row 1 is ignored. There is no upper bound, so
            // scrolling right or down can pass the used range.
            if (IsOpen && cells[Sheet] + step >= 1)
            {
                cells[Sheet] += step;
            }
        }

        public override bool SetScaleValue( int scale_value )
        {
            // When the value is out of range or nothing is open, the zoom stays as it was.
            if (!IsOpen || scale_value < 10 || scale_value > 400)
            {
                return false;
            }
            m_scale = scale_value;
            return true;
        }

        public override int GetScaleValue()
        {
            return IsOpen ? m_scale : 0;
        }

        //复制窗口中可见的单元格
        public override bool CopyRange()
        {
            if (!IsOpen)
            {
                return false;
            }
            // Counts how many whole cells of the zoomed size fit in the window; for example, a
            // 1280-pixel window at 200% fits 1280 / 128 = 10 columns, starting at this sheet's
            // top-left cell.
            int columns = (int)(WindowWidth / (CellWidth * m_scale / 100.0));
            int rows = (int)(WindowHeight / (CellHeight * m_scale / 100.0));
            int row = m_top_row[Sheet];
            int column = m_left_column[Sheet];
            // If not one whole cell fits, the last row or column falls below the first one and
            // Copy answers false.
            return Copy(row, column, row + rows - 1, column + columns - 1);
        }

        public override bool CopyUsedRange()
        {
            if (!IsOpen)
            {
                return false;
            }
            OfficeStandIn.Worksheet sheet = m_workbook.Worksheets[Sheet];
            // An empty sheet has all four bounds at 0, which Copy refuses.
            return Copy(sheet.FirstRow, sheet.FirstColumn, sheet.LastRow, sheet.LastColumn);
        }

        private bool Copy( int first_row, int first_column, int last_row, int last_column )
        {
            OfficeStandIn.Worksheet sheet = m_workbook.Worksheets[Sheet];
            // Refuses ranges that start before A1 or end before they start, so only well-formed
            // ranges reach the sheet.
            if (first_row < 1 || first_column < 1 || last_row < first_row || last_column < first_column)
            {
                Trace.WriteLine(string.Format("WorkbookInstance nothing to copy on {0}.", sheet.Name));
                return false;
            }
            Trace.WriteLine(string.Format("WorkbookInstance copies {0}!{1}{2}:{3}{4}.", sheet.Name, ColumnName(first_column), first_row, ColumnName(last_column), last_row));
            sheet.Copy(first_row, first_column, last_row, last_column, m_app.Clipboard);
            return true;
        }

        //列号转字母: 1 -> A, 27 -> AA
        private static string ColumnName( int column )
        {
            string name = string.Empty;
            // Works in base 26 without a zero digit: subtracting 1 before each step turns 26 into
            // Z rather than A followed by a zero. For example, 28 gives 'A' + 27 % 26 = B, then 27
            // / 26 = 1 gives A, so the name is AB; 0 gives an empty string.
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }
    }
}
