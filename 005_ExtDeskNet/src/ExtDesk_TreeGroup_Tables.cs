using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_TreeGroup_Tables : ExtDesk_TreeGroup
    {
        public ExtDesk_TreeGroup_Tables(ExtCore_Context context) : base(context)
        {
            this.PrepareForDynamicBuild();
        }

        public override void Build()
        {
            ExtDesk_TreeView Tree = (ExtDesk_TreeView) this.TreeView;

            // Tables must be loaded before their count sizes the progress.
            this.context.global.LoadTables();
            ExtDesk_Compact_Progress progress =
                new ExtDesk_Compact_Progress(
                    this.context,
                    this.globalDesk.MdiParent,
                    context.global.TableList.Count);
            progress.Launch();

            // The finally block ends the update and closes progress even if creating an entry
            // throws.
            Tree.BeginUpdate();
            try
            {
                int i;
                for (i = 0; i < this.context.global.TableList.Count; i++)
                {
                    var m = context.global.TableList[i];
                    // Tables of other databases get no entry and no progress step.
                    if (m.sqldatabase == this.context.global.sqldatabasePrimary)
                    {
                        // Tables flagged as registered-only are listed only when their database
                        // name is registered.
                        if (!m.RegisteredDatabasesOnly ||
                            m.IsDatabaseRegistered(m.sqldatabase.DatabaseNameProperty))
                        {
                            string M = "Creating menu item for table " + m.DebugName + " ...";
                            progress.Step(M);

                            Create(m.DebugName, new ExtDesk_Delegate_TreeNodeContext(ExtDesk_List_Generic.Launch),
                                m, ExtDesk_Icon.table16);
                        }
                    }
                }
            }
            finally
            {
                Tree.EndUpdate();
                progress.Close();
            }
        }
    }
}
