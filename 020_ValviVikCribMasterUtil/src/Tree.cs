/*
 * A generic tree node that wraps a value together with an int Id, an optional Tag and an ordered
 * list of child nodes. Adding a child writes this node's Id into the child's ParentId.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
	[Serializable]
	public class Tree<T>
	{
		private T _node;
        /// <summary>
        ///  The Id of this node
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///  The Parent of this node
        /// </summary>
        public int ParentId { get; set; }

		private List<Tree<T>> _branches;

		private object _tag;


		public Tree(T node, int id)
		{
			_node = node;
            Id = id;
			_branches = new List<Tree<T>>();
		}

		public void AddChild(T childNode, int id)
		{
            Tree<T> aChild = new Tree<T>(childNode, id);
            AddChild(aChild);
		}

        public void AddChild(Tree<T> childNode)
        {
            childNode.ParentId = Id;
            _branches.Add(childNode);
        }

		/// <summary>
		/// Children are indexed by position in the order they were added. An index out of range
		/// throws from the underlying list.
		/// </summary>
		public Tree<T> this[int idx]
		{
			get
			{
				return _branches[idx];
			}
		}

		public int ImmediateChildCount
		{
			get
			{
                return _branches.Count;
            }
		}
		public object Tag
		{
			get {return _tag;}
			set	{_tag = value;}
		}

        public string DisplayText { get { return ToString(); } }

		/// <summary>
		/// Both ToString and DisplayText call ToString on the wrapped value, so a null node value
		/// throws a NullReferenceException here.
		/// </summary>
		public override string ToString()
		{
			return _node.ToString();
		}
	}
}
