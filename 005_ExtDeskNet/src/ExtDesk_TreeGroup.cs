using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_TreeGroup : ExtDesk_TreeNode
    {
        public ExtDesk_TreeGroup(ExtCore_Context context) : base(context)
        {
            base.RegisterBeforeExpand(new TreeViewCancelEventHandler(OnBeforeExpand));
        }

        private bool IsBuilt { get; set; }

        private bool IsDynamicBuild { get; set; }

        public virtual void Build()
        {
        }

        public virtual void OnBeforeExpand(object sender, System.EventArgs eventargs)
        {
            if (IsDynamicBuild && !IsBuilt)
            {
                // Existing children are dropped so Build starts from an empty list.
                Nodes.Clear();
                Build();
                // Set only after Build returns, so a throwing Build is retried on the next expand.
                IsBuilt = true;
            }
        }

        public void PrepareForDynamicBuild()
        {
            IsDynamicBuild = true;
        }
    }
}
