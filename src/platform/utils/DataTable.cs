/*
 * Provides a small in-memory table. DataTable keeps an ordered list of column names and a list of
 * rows, and each DataRow is a dictionary from column name to value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.avalon.platform.utils
{
//数据行
public class DataRow : Dictionary<string, object>
{
    //索引
    public object this[string column]
    {
        // A missing column reads as null instead of throwing. Code that reaches the row through a
        // Dictionary-typed reference uses the base indexer instead and still throws.
        get
        {
            if (this.ContainsKey(column))
            {
                return base[column];
            }
            else
            {
                return null;
            }
        }
        // Writing never throws for a new column: it adds the key if absent and replaces the value
        // otherwise.
        set
        {
            if (ContainsKey(column))
            {
                base[column] = value;
            }
            else
            {
                this.Add(column,value);
            }
        }
    }
}
//数据表
public class DataTable
{
    //构造
    public DataTable()
    {
        Columns = new List<string>();

        Rows = new List<DataRow>();
    }
    //属性
    public List<string> Columns
    {
        get;
        set;
    }
    public List<DataRow> Rows
    {
        get;
        set;
    }
    //索引
    public DataRow this[int row]
    {
        // An out-of-range index throws from the underlying List.
        get
        {
            return this.Rows[row];
        }
    }
    //添加数据行
    public void AddRow(object[] values)
    {
        //检查数据是否与定义的列吻合
        if (values.Length != Columns.Count)
            throw new IndexOutOfRangeException("The number of values in the row must match the number of column");

        //创建数据行并添加到集合
        DataRow r = new DataRow();
        for (int i = 0; i < values.Length; i++)
        {
            // Values map to columns by position, so columns id, name with values 7, "a" give
            // row["id"] = 7. A repeated column name keeps only the later value.
            r[Columns[i]] = values[i];
        }
        Rows.Add(r);
    }
}
}
