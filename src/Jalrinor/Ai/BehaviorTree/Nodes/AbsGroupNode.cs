/*
 * Base class for nodes that own an ordered list of child nodes. Each constructor first sets the
 * limit of 32 children and the INVALID_NODE running index. It then stores the children and points
 * each child's Parent back at this node. Last, it calls the virtual Init. Because Init runs inside
 * this base constructor, a subclass's Init runs before that subclass's own constructor body.
 * Subclasses use Init to lower MaxChildCount and to install their evaluator and ticker. Tickers
 * write LastRunningNode to record which child is in progress.
 */
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public abstract  class AbsGroupNode<TInput> : AbsNode<TInput>
    {
        /// <summary>
        /// Sentinel index meaning no child is selected or running. IsValid rejects it because it is
        /// negative.
        /// </summary>
        public const int INVALID_NODE = -1;
        /// <summary>
        /// Stays null after the parameterless constructor until AddChild or the Children setter
        /// supplies a list.
        /// </summary>
        protected List<AbsNode<TInput>> children;
        protected int lastRunningNode;
        protected int maxChildCount;

        public AbsGroupNode()
        {
            maxChildCount = 32;
            lastRunningNode = INVALID_NODE;
            Init();
        }

        public AbsGroupNode(params AbsNode<TInput>[] children)
        {
            maxChildCount = 32;
            lastRunningNode = INVALID_NODE;
            this.children = new List<AbsNode<TInput>>(children);
            SetChildren();
            Init();
        }

        public AbsGroupNode(List<AbsNode<TInput>> children)
        {
            maxChildCount = 32;
            lastRunningNode = INVALID_NODE;
            this.children = children;
            SetChildren();
            Init();
        }

        /// <summary>
        /// The capacity check runs before the null test, so a full node throws even when child is
        /// null. For example, with MaxChildCount 32 and 32 children, 32 &lt; 33 throws. A null
        /// child is otherwise ignored. The list is created lazily on the first non-null add.
        /// </summary>
        public void AddChild(AbsNode<TInput> child)
        {
            if (children != null && MaxChildCount < children.Count + 1)
            {
                throw new BehaviorTreeException("the list count: " + children.Count + " is large than MaxChildCount:" + MaxChildCount);
            }
            if (child != null)
            {
                SetChild(child);
                if (children == null)
                {
                    children = new List<AbsNode<TInput>>();
                }
                children.Add(child);
            }
        }
        /// <summary>
        /// Rechecks the current list against MaxChildCount. This is for subclasses whose Init
        /// lowers the limit after the base constructor has already stored the children.
        /// </summary>
        protected void CheckMax()
        {
            if (children != null && MaxChildCount < children.Count)
            {
                Dev.Log.D(string.Empty + children != null);
                throw new BehaviorTreeException("the list count: " + children.Count + " is large than MaxChildCount:" + MaxChildCount);
            }
        }
        /// <summary>
        /// Depth-first search for the node that should run. Children are searched first, in order,
        /// and the first child that reports a node wins. Only if no child reports a node does this
        /// node's own evaluator decide whether it returns itself. The result is true exactly when
        /// node is non-null. Children must be non-null here, because the loop reads Children.Count.
        /// </summary>
        public override bool EvaluateNode(TInput input, out AbsNode<TInput> node)
        {
            for (int i = 0; i < this.Children.Count; i++)
            {
                this.Children[i].EvaluateNode(input, out node);
                if (node != null)
                {
                    return true;
                }
            }
            if (evaluater == null || evaluater.Evaluate(input) == false)
            {
                node = null;
                return false;
            }
            node = this;            
            return true;

        }
        /// <summary>
        /// Returns null both for an index out of range and for a missing list.
        /// </summary>
        public AbsNode<TInput> GetChild(int index)
        {
            if (IsValid(index))
            {
                return Children[index];
            }
            return null;
        }

        /// <summary>
        /// Unlike AddChild, this needs an existing list, because it reads children.Count.
        /// List.Insert throws when index is outside 0..Count. A null child is ignored.
        /// </summary>
        public void InsertChild(int index, AbsNode<TInput> child)
        {

            if (MaxChildCount < children.Count + 1)
            {
                throw new BehaviorTreeException("the list count: " + children.Count + " is large than MaxChildCount:" + MaxChildCount);
            }
            if (child != null)
            {                
                SetChild(child);
                children.Insert(index, child);
            }

        }

        public bool IsValid(int index)
        {
            return Children != null && index >= 0 && index < Children.Count;
        }

        protected void SetChild(AbsNode<TInput> child)
        {
            child.Parent = this;
        }

        /// <summary>
        /// Null entries are skipped but stay in the list.
        /// </summary>
        protected void SetChildren()
        {
            foreach (var child in Children)
            {
                if (child != null)
                {
                    SetChild(child);
                }
            }
        }

        #region Property
        public List<AbsNode<TInput>> Children
        {
            get
            {
                return children;
            }
            // A null value throws on value.Count before anything is stored.
            set
            {
                if (MaxChildCount < value.Count)
                {
                    throw new BehaviorTreeException("the list count: " + value.Count + " is large than MaxChildCount:" + MaxChildCount);
                }
                // Assigning a list also sets the Parent of its children.
                children = value;
                SetChildren();
            }
        }

        /// <summary>
        /// Reports 0 instead of throwing when there is no list.
        /// </summary>
        public int ChildrenCount
        {
            get
            {
                return Children != null ? Children.Count : 0;
            }
        }

        public int LastRunningNode
        {
            get
            {
                return lastRunningNode;
            }
            set
            {
                lastRunningNode = value;
            }
        }

        public int MaxChildCount
        {
            get
            {
                return maxChildCount;
            }
            // Changing the limit does not recheck the children already stored.
            set
            {
                maxChildCount = value;
            }
        }
        #endregion
    }

}
