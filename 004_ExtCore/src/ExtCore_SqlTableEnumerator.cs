/*
 * Walks the rows of an ExtCore_SqlTable's dtable, wrapping each row in a new T whose sqlTable and
 * dataRow point at the owner and the current row. MoveNext advances Position from -1 and returns
 * false once Position reaches the row count. Current is valid only after a MoveNext call that
 * returned true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExtCore;

public class ExtCore_SqlTableEnumerator<T> : IEnumerator<T>, IEnumerator, IDisposable where T : VMRoot, new()
{
    public ExtCore_Context context;
    public ExtCore_SqlTable Owner { get; set; }
    public T Current
    {
        get
        {
            // Every read of Current builds a new T, so two reads at the same position give two
            // distinct wrappers. Reading before the first MoveNext indexes row -1.
            T entity = new T();
            entity.sqlTable = Owner;
            entity.dataRow = Owner.dtable.Rows[Position];
            return entity;
        }
    }
    object IEnumerator.Current
    {
        get
        {
            T entity = new T();
            entity.sqlTable = Owner;
            entity.dataRow = Owner.dtable.Rows[Position];
            return entity;
        }
    }
    /// <summary>
    /// Starts at -1 so that the first MoveNext lands on row 0. With 3 rows, MoveNext returns true
    /// for positions 0, 1 and 2, then false at 3.
    /// </summary>
    public int Position = -1;

    public ExtCore_SqlTableEnumerator(ExtCore_Context context, ExtCore_SqlTable owner)
    {
        this.context = context;
        Owner = owner;
    }

    public void Dispose()
    {

    }

    public bool MoveNext()
    {
        Position++;
        if (Position < Owner.dtable.Rows.Count) return true;
        return false;
    }

    public void Reset()
    {
        Position = -1;
    }
}
