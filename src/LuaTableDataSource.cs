/*
 * Feeds a TableView from a Lua array. Init makes this the view's data source and stores the Lua
 * class used to build cells, and Refresh swaps in a new data table and reloads the view. The view
 * then asks for the row count, each row's size and each cell. A cell is reused by identifier, or
 * cloned from the template mTableCell and initialized once with the Lua class.
 */
using UnityEngine;

using UI.ListView;

using SLua;

public class LuaTableDataSource : MonoBehaviour, ITableViewDataSource
{
    /// <summary>
    /// 单元样式
    /// </summary>
    public LuaTableCell mTableCell;
    /// <summary>
    /// TableView 控件
    /// </summary>
    public TableView mTableView;

    private LuaTable mData;
    LuaTable cellTarget;

    int m_numberCell = 0;

    void Awake()
    {
        // The template stays inactive, so only clones are shown.
        mTableCell.gameObject.SetActive(false);
    }

    public void Init(LuaTable cellTarget)
    {
        mTableView.dataSource = this;
        this.cellTarget = cellTarget;
    }

    public void Refresh(LuaTable data)
    {
        mData = data;
        mTableView.ReloadData();
    }

    /// <summary>
    /// 重载函数 获取第row个单元的视图
    /// </summary>
    ITableViewCell ITableViewDataSource.GetCellForRowInTableView(TableView tableView, int row)
    {
        if (this.mData == null)
        {
            return null;
        }
        LuaTableCell cell = tableView.GetReusableCell(mTableCell.reuseIdentifier) as LuaTableCell;

        if (!cell)
        {
            // TableCell 是一个预设
            cell = Instantiate<LuaTableCell>(mTableCell);
            cell.gameObject.SetActive(true);
            // The counter grows only when a clone is made, so reused cells keep their first name.
            cell.name = "cell" + (++m_numberCell);
            cell.Init(cellTarget);
        }
        // Lua arrays start at 1, so row 0 reads mData[1].
        cell.SetRowNumber(row, mData[row + 1]);
        return cell;
    }

    /// <summary>
    /// 重载函数 获取单元数量
    /// </summary>
    int ITableViewDataSource.GetNumberOfRowsForTableView(TableView tableView)
    {
        if (this.mData == null)
        {
            return 0;
        }
        return this.mData.length();
    }

    /// <summary>
    /// 重载函数 获取第index个单元的大小
    /// </summary>
    float ITableViewDataSource.GetSizeForIndexInTableView(TableView tableView, int index)
    {
        // Every row takes the template's size along the scroll axis: its width when horizontal,
        // its height otherwise.
        if (mTableView.mDirection == TableView.Direction.Horizontal)
        {
            return (this.mTableCell.transform as RectTransform).rect.width;
        }
        else
        {
            return (this.mTableCell.transform as RectTransform).rect.height;
        }
    }
}
