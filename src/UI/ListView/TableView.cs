/*
 * Keeps cells only for the rows inside a ScrollRect's view, placing each row by cumulative
 * offsets. ReloadData pools every shown cell, asks the data source for the row count and sizes,
 * builds the array of row starts, sizes the content and shows the rows in view. After that, each
 * scroll event reruns RefreshVisibleRows, which works out the first and last row overlapping the
 * view, hides cells that left it and asks the data source for cells that entered. Hidden cells
 * wait in pools keyed by reuse identifier until GetReusableCell hands them back.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

namespace UI.ListView
{
    /// <summary>
    /// A list beside a ScrollRect: rows are laid one after another along the direction, and only
    /// the rows in view have cells. A cell that leaves the view is hidden and kept for reuse.
    /// </summary>
    public class TableView : MonoBehaviour
    {
        public enum Direction
        {
            Vertical,
            Horizontal
        }

        /// <summary>
        /// Read on every range and layout pass, while only ReloadData sets the content anchors to
        /// match it, so a change needs a reload.
        /// </summary>
        public Direction mDirection = Direction.Vertical;

        /// <summary>
        /// ShowRow calls this without a null check, so it must stay set while rows exist;
        /// ReloadData alone treats null as zero rows.
        /// </summary>
        public ITableViewDataSource dataSource { get; set; }

        private ScrollRect m_scrollRect;
        private RectTransform m_content;
        // Row i starts at m_rowStart[i]; the last entry is the whole length.
        private float[] m_rowStart = new float[1];
        /// <summary>
        /// Row index to the cell showing it; holds only rows inside the last computed range.
        /// </summary>
        private Dictionary<int, ITableViewCell> m_visibleCells = new Dictionary<int, ITableViewCell>();
        /// <summary>
        /// GetReusableCell takes from the end of each list, so the most recently hidden cell comes
        /// back first.
        /// </summary>
        private Dictionary<string, List<ITableViewCell>> m_reusableCells = new Dictionary<string, List<ITableViewCell>>();

        void Awake()
        {
            Init();
        }

        private void Init()
        {
            // The ScrollRect field doubles as the done flag, so calls from both Awake and
            // ReloadData add the scroll listener once; a ScrollRect with content must be on this
            // object.
            if (m_scrollRect != null)
            {
                return;
            }
            m_scrollRect = GetComponent<ScrollRect>();
            m_content = m_scrollRect.content;
            m_scrollRect.onValueChanged.AddListener(OnScroll);
        }

        /// <summary>
        /// Asks the data source again for everything and shows the rows now in view.
        /// </summary>
        public void ReloadData()
        {
            Init();
            // The keys are copied because HideRow removes entries during the loop; every cell is
            // pooled since row indices and sizes may change.
            foreach (int row in new List<int>(m_visibleCells.Keys))
            {
                HideRow(row);
            }
            // Zero rows leaves a single start of 0, an empty content and nothing shown.
            int count = dataSource == null ? 0 : dataSource.GetNumberOfRowsForTableView(this);
            m_rowStart = new float[count + 1];
            for (int i = 0; i < count; i++)
            {
                // Prefix sums: sizes 50, 80 and 30 give starts 0, 50, 130 and the total 160 in the
                // last entry.
                m_rowStart[i + 1] = m_rowStart[i] + dataSource.GetSizeForIndexInTableView(this, i);
            }
            // The content is held at its top left corner, so scrolling moves its position by the
            // scrolled length.
            m_content.pivot = new Vector2(0f, 1f);
            if (mDirection == Direction.Vertical)
            {
                m_content.anchorMin = new Vector2(0f, 1f);
                m_content.anchorMax = new Vector2(1f, 1f);
                m_content.sizeDelta = new Vector2(m_content.sizeDelta.x, m_rowStart[count]);
            }
            else
            {
                m_content.anchorMin = new Vector2(0f, 0f);
                m_content.anchorMax = new Vector2(0f, 1f);
                m_content.sizeDelta = new Vector2(m_rowStart[count], m_content.sizeDelta.y);
            }
            RefreshVisibleRows();
        }

        /// <summary>
        /// A kept cell with this identifier, taken out of the kept ones; null when none is kept.
        /// </summary>
        public ITableViewCell GetReusableCell(string reuseIdentifier)
        {
            List<ITableViewCell> cells;
            // An unknown identifier and an empty pool both give null, leaving the data source to
            // make a new cell.
            if (!m_reusableCells.TryGetValue(reuseIdentifier, out cells) || cells.Count == 0)
            {
                return null;
            }
            ITableViewCell cell = cells[cells.Count - 1];
            cells.RemoveAt(cells.Count - 1);
            return cell;
        }

        void OnScroll(Vector2 pos)
        {
            RefreshVisibleRows();
        }

        private Range CalculateVisibleRange()
        {
            int count = m_rowStart.Length - 1;
            if (count == 0)
            {
                return new Range(0, 0);
            }
            RectTransform view = m_scrollRect.viewport != null ? m_scrollRect.viewport : (RectTransform)m_scrollRect.transform;
            bool vertical = mDirection == Direction.Vertical;
            float viewSize = vertical ? view.rect.height : view.rect.width;
            // With the top left pivot, scrolling down raises y and scrolling right makes x
            // negative, so both read as distance from the start.
            float start = vertical ? m_content.anchoredPosition.y : -m_content.anchoredPosition.x;
            // Clamping ignores elastic overscroll at either end; content shorter than the view
            // clamps to 0.
            start = Mathf.Clamp(start, 0f, Mathf.Max(0f, m_rowStart[count] - viewSize));
            float end = start + viewSize;
            int first = 0;
            // First row ending after the start: with starts 0, 50, 130, 160 and start 60, row 0
            // ends at 50, so first becomes 1.
            while (first < count - 1 && m_rowStart[first + 1] <= start)
            {
                first++;
            }
            int last = first;
            // With a view length of 100 the end is 160; row 2 starts at 130, so last is 2 and the
            // range is rows 1 and 2. A row starting exactly at the end is left out.
            while (last < count - 1 && m_rowStart[last + 1] < end)
            {
                last++;
            }
            return new Range(first, last - first + 1);
        }

        private void RefreshVisibleRows()
        {
            Range range = CalculateVisibleRange();
            // Leaving rows are pooled before entering rows are requested, so their cells can be
            // reused straight away.
            foreach (int row in new List<int>(m_visibleCells.Keys))
            {
                if (!range.Contains(row))
                {
                    HideRow(row);
                }
            }
            for (int row = range.from; range.count > 0 && row <= range.Last(); row++)
            {
                if (!m_visibleCells.ContainsKey(row))
                {
                    ShowRow(row);
                }
            }
        }

        private void ShowRow(int row)
        {
            // A null cell leaves the row unrecorded, so the next refresh asks the data source for
            // it again.
            ITableViewCell cell = dataSource.GetCellForRowInTableView(this, row);
            if (cell == null)
            {
                return;
            }
            RectTransform rect = (RectTransform)cell.transform;
            // Passing false keeps local layout values, which the lines below then set.
            rect.SetParent(m_content, false);
            // Row length from consecutive starts, such as 130 - 50 = 80 for row 1.
            float size = m_rowStart[row + 1] - m_rowStart[row];
            if (mDirection == Direction.Vertical)
            {
                rect.anchorMin = new Vector2(0f, 1f);
                rect.anchorMax = new Vector2(1f, 1f);
                rect.pivot = new Vector2(0.5f, 1f);
                rect.sizeDelta = new Vector2(0f, size);
                rect.anchoredPosition = new Vector2(0f, -m_rowStart[row]);
            }
            else
            {
                rect.anchorMin = new Vector2(0f, 0f);
                rect.anchorMax = new Vector2(0f, 1f);
                rect.pivot = new Vector2(0f, 0.5f);
                rect.sizeDelta = new Vector2(size, 0f);
                rect.anchoredPosition = new Vector2(m_rowStart[row], 0f);
            }
            // Pooled cells were deactivated by HideRow, so each shown cell is activated here.
            cell.gameObject.SetActive(true);
            m_visibleCells[row] = cell;
        }

        private void HideRow(int row)
        {
            ITableViewCell cell = m_visibleCells[row];
            m_visibleCells.Remove(row);
            if (cell == null)
            {
                return;
            }
            cell.gameObject.SetActive(false);
            List<ITableViewCell> cells;
            if (!m_reusableCells.TryGetValue(cell.reuseIdentifier, out cells))
            {
                cells = new List<ITableViewCell>();
                m_reusableCells.Add(cell.reuseIdentifier, cells);
            }
            cells.Add(cell);
        }
    }
}
