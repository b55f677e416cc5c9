/*
 * Tree node that stands for one window in a window tree and is linked both ways with its form. The
 * Status setter checks that link before it accepts a value. For that reason Create links the node
 * and the form first, and only then marks the node FormCreated.
 */
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public partial class ExtDesk_WindowTreeNode : ExtDesk_TreeNode
    {
        public bool LockWindow { get; set; }
        private ExtDesk_WindowTreeNodeStatus _Status;

        public ExtDesk_WindowTreeNodeStatus Status
        {
            get
            {
                return _Status;
            }

            set
            {
                // Placeholder requires that no form is attached. FormCreated and FormDetached
                // require a form whose WindowTreeNode points back to this node. Any other value
                // throws and leaves the status unchanged.
                if (value == ExtDesk_WindowTreeNodeStatus.Placeholder)
                {
                    if (WindowForm != null)
                        throw new ExtCore_Exception();
                }
                else if (value == ExtDesk_WindowTreeNodeStatus.FormCreated)
                {
                    if (WindowForm == null)
                        throw new ExtCore_Exception();

                    if (WindowForm.WindowTreeNode == null)
                        throw new ExtCore_Exception();

                    if (WindowForm.WindowTreeNode != this)
                        throw new ExtCore_Exception();
                }
                else if (value == ExtDesk_WindowTreeNodeStatus.FormDetached)
                {
                    if (WindowForm == null)
                        throw new ExtCore_Exception();

                    if (WindowForm.WindowTreeNode == null)
                        throw new ExtCore_Exception();

                    if (WindowForm.WindowTreeNode != this)
                        throw new ExtCore_Exception();
                }
                else
                {
                    throw new ExtCore_Exception();
                }

                _Status = value;
            }
        }

        public new ExtDesk_WindowTreeNode NextNode
        {
            get
            {
                // The cast throws if the neighbour is a tree node of another type; a missing
                // neighbour comes back as null.
                return (ExtDesk_WindowTreeNode)base.NextNode;
            }
        }

        public new ExtDesk_WindowTreeNode Parent
        {
            get
            {
                return (ExtDesk_WindowTreeNode)base.Parent;
            }
        }

        public new ExtDesk_WindowTreeNode PrevNode
        {
            get
            {
                return (ExtDesk_WindowTreeNode)base.PrevNode;
            }
        }

        public ExtDesk_WindowTreeView WindowTreeView { get; set; }

        public ExtDesk_Form WindowForm { get; set; }

        public AsyncEventHandler LaunchEventHandler { get; set; }

        public ExtDesk_WindowTreeNode(ExtCore_Context context) : base(context)
        {
        }

        public ExtDesk_WindowTreeNode Create(string strText, ExtDesk_Form form)
        {
            ExtDesk_WindowTreeNode windownode = (ExtDesk_WindowTreeNode)base.Create(strText);

            // The status change comes after this call because the setter throws unless
            // windownode.WindowForm is set and that form's WindowTreeNode is windownode.
            form.OpenWindows.LinkNodeAndForm(windownode, form);
            windownode.Status = ExtDesk_WindowTreeNodeStatus.FormCreated;

            return windownode;
        }

        /// <summary>
        /// Returns a node of this subclass that carries the same context.
        /// </summary>
        public override ExtDesk_TreeNode CreateInstance()
        {
            return new ExtDesk_WindowTreeNode(context);
        }

        public override bool IsLink()
        {
            // Every window node reports itself as a link.
            return true;
        }
    }
}
