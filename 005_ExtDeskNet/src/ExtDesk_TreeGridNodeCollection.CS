using ExtCore;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Represents a collection of nodes in a DataGridView (tree) control.
    /// </summary>
    public class ExtDesk_TreeGridNodeCollection : IList
    {

		/// <summary>
		/// The TreeGridNode that contains this collection of TreeGridNodes.
		/// </summary>
		private ExtDesk_TreeGridNode _owner;

		/// <summary>
		/// A list of TreeGridNodes held by this collection.
		/// </summary>
		private List<ExtDesk_TreeGridNode> _list;

		/// <summary>
		/// ExtCore.ExtCore_Context
		/// </summary>
		public ExtCore_Context context { get; set; }

        #region IList Members

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsSynchronized
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int Count => _list.Count;

        public object this[int intIndexer]
        {
            get { return _list[intIndexer]; }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public object SyncRoot
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

		public ExtDesk_TreeGridNodeCollection(ExtCore_Context context, ExtDesk_TreeGridNode treegridnodeOwner)
		{
			this.context = context;

			_owner = treegridnodeOwner;
			_list = new List<ExtDesk_TreeGridNode>();
		}

		public int Add(object objValue)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode) objValue;
			this.Add(treegridnode);
			return treegridnode.IndexWithinParent;
		}

		/// <summary>
		/// Adds a new child TreeGridNode with the specified text to the end of the existing collection.
		/// </summary>
		/// <param name="strLabel">The text for the new child node.</param>
		/// <returns>The TreeGridNode that was added to the collection.</returns>
		public ExtDesk_TreeGridNode Add(string strLabel, object objValue)
		{
			ExtDesk_TreeGridNode treegridnode = new ExtDesk_TreeGridNode(context);
			Add(treegridnode);
			treegridnode.cells[0].Value = strLabel;
			treegridnode.Tag = objValue;
			return treegridnode;
		}

		/// <summary>
		/// Adds a new child TreeGridNode with the specified text to the end of the existing collection.
		/// </summary>
		/// <param name="strLabel">The text for the new child node.</param>
		/// <returns>The TreeGridNode that was added to the collection.</returns>
		public ExtDesk_TreeGridNode Add(string strLabel)
		{
			ExtDesk_TreeGridNode treegridnode = new ExtDesk_TreeGridNode(context);
			Add(treegridnode);
			treegridnode.cells[0].Value = strLabel;
			return treegridnode;
		}

		/// <summary>
		/// Adds an existing TreeGridNode to the end of this collection.
		/// </summary>
		/// <param name="node">The TreeGridNode to be added to the collection.</param>
		public void Add(ExtDesk_TreeGridNode treegridnodeItem)
		{
			treegridnodeItem._grid = _owner._grid;

			bool blnHasChildren = _owner.HasChildren;

            treegridnodeItem._owner = this;
			_list.Add(treegridnodeItem);
			_owner.AddChildNode(treegridnodeItem);
			if (!blnHasChildren && _owner.IsSited)
			{
				_owner._grid.InvalidateRow(_owner.RowIndex);
			}
		}

		public void Clear()
		{
		    this._owner.ClearNodes();
		    this._list.Clear();
		}

		/// <summary>
		/// Determines whether the collection contains a specific value.
		/// </summary>
		/// <param name="objValue">The object to locate in this collection.</param>
		/// <returns>True if the objValue parameter is found in the collection; otherwise, false.</returns>
		public bool Contains(object objValue)
		{
			return Contains((ExtDesk_TreeGridNode) objValue);
		}

		/// <summary>
		/// Determines whether the collection contains a specific value.
		/// </summary>
		/// <param name="node">The TreeGridNode to locate in the collection.</param>
		/// <returns>True if the node parameter is found in the collection; otherwise, false.</returns>
		public bool Contains(ExtDesk_TreeGridNode treegridnodeItem)
		{
			return this._list.Contains(treegridnodeItem);
		}

		public void CopyTo(Array arrayObject, int intIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void CopyTo(ExtDesk_TreeGridNode[] treegridnodes, int intIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public IEnumerator GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		public int IndexOf(object objValue)
		{
			return this.IndexOf((ExtDesk_TreeGridNode) objValue);
		}

		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="node">The TreeGridNode to locate in the collection.</param>
		/// <returns>The index of value if found in the list; otherwise, -1.</returns>
		public int IndexOf(ExtDesk_TreeGridNode treegridnodeItem)
		{
			return _list.IndexOf(treegridnodeItem);
		}

		/// <summary>
		/// Inserts a TreeGridNode into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index within this collection where the node should be inserted.</param>
		/// <param name="node">An System.Object that represents the TreeGridNode to insert.</param>
		public void Insert(int index, object objValue)
		{
			this.Insert(index, (ExtDesk_TreeGridNode) objValue);
		}

		/// <summary>
		/// Inserts a ExtDesk_TreeGridNode into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index within this collection where the node should be inserted.</param>
		/// <param name="node">The TreeGridNode to insert.</param>
		public void Insert(int index, ExtDesk_TreeGridNode treegridnodeItem)
		{
			treegridnodeItem._grid = _owner._grid;

            treegridnodeItem._owner = this;
			_list.Insert(index, treegridnodeItem);
			_owner.InsertChildNode(_owner.RowIndex+index+1, treegridnodeItem);
		}

		/// <summary>
		/// Inserts a ExtDesk_TreeGridNode into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index within this collection where the node should be inserted.</param>
		/// <param name="node">The TreeGridNode to insert.</param>
		public void Insert(int index, int intIndexWithinGrid, ExtDesk_TreeGridNode treegridnodeItem)
		{
			treegridnodeItem._grid = _owner._grid;

            treegridnodeItem._owner = this;
			_list.Insert(index, treegridnodeItem);
			_owner.InsertChildNode(_owner.RowIndex+index+1, intIndexWithinGrid, treegridnodeItem);
		}

		/// <summary>
		/// Inserts a ExtDesk_TreeGridNode into the collection at the appropriate index according to sorted order
		/// </summary>
		/// <param name="node">The TreeGridNode to insert.</param>
		public void Insert(ExtDesk_TreeGridNode treegridnodeItem, string strName)
		{
			if (Count == 0)
			{
				Insert(0, treegridnodeItem);
			}
			else
			{
                ExtDesk_TreeGridNode treegridnode = _list[Count-1];
                string strNodeName = (string) treegridnode.cells[0].Value;
				if (strName.CompareTo(strNodeName) > 0)
				{
					Insert(Count, treegridnode.Index + treegridnode.GetVisibleRowsCount(), treegridnodeItem);
				}
				else
				{
					for (int i = 0; i < Count; i++)
					{
						treegridnode = _list[i];
						strNodeName = (string) treegridnode.cells[0].Value;
						if (strName.CompareTo(strNodeName) < 0)
						{
							Insert(i, treegridnode.Index, treegridnodeItem);
							return;
						}
					}
					Insert(this.Count, _owner._grid.Rows.Count, treegridnodeItem);
				}
			}
		}

		public void Remove(object objValue)
		{
			Remove((ExtDesk_TreeGridNode) objValue);
		}

		/// <summary>
		/// Removes the first occurrence of a specific TreeGridNode from the collection.
		/// </summary>
		/// <param name="node">The TreeGridNode to remove from the collection.</param>
		public bool Remove(ExtDesk_TreeGridNode treegridnodeItem)
		{
			_owner.RemoveChildNode(treegridnodeItem);
			treegridnodeItem._grid = null;
            return _list.Remove(treegridnodeItem);
		}

		/// <summary>
		/// Removes a TreeGridNode at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the TreeGridNode to remove from the collection.</param>
		public void RemoveAt(int index)
		{
			ExtDesk_TreeGridNode treegridnode = _list[index];
			_owner.RemoveChildNode(treegridnode);
			treegridnode._grid = null;
			_list.RemoveAt(index);
		}

		#endregion
	}
}
