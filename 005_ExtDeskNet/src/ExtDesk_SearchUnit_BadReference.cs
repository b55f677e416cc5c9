/*
 * Builds a search panel listing the table's foreign constraints; each checked constraint adds that
 * constraint's bad-reference condition, and the conditions are OR'ed together. Prepare creates the
 * checked list and calls Build, which defines constraints if needed and adds one item per
 * constraint with the constraint as its tag. GetSql reads the checks back through those tags.
 */
using ExtCore;
using System;

namespace ExtDeskNet
    {
    public class ExtDesk_SearchUnit_BadReference : ExtDesk_SearchUnit
        {
        public ExtDesk_CheckedListPanel 
            ctlForeignConstraint;

        public ExtCore_SqlTable 
            sqltable;

        public ExtDesk_SearchUnit_BadReference(ExtCore_Context context,
                                             ExtCore_SqlTable sqltable
                                             )
            : base(context)
            {
            this.sqltable = sqltable;
            SearchPanelTypeId = 16783;

            SetWidth(461);

            ShowZoomButton = true;
            }

        /// <summary>
        /// Defines the table's constraints only once, using the ConstraintsDefined flag. With no
        /// constraints it returns and leaves the list empty.
        /// </summary>
        public void Build()
            {
            ExtCore_SqlForeignConstraint 
                foreignconstraint;

            if(sqltable.ConstraintsDefined == false)
                {
                sqltable.DefineConstraints();
                sqltable.ConstraintsDefined = true;
                }

            if(sqltable.ForeignConstraints == null)
                return;

            for(int i = 0;i < sqltable.ForeignConstraints.Count;i++)
                {
                foreignconstraint = sqltable.ForeignConstraints[i];

                // The list is sorted, so display order can differ from index i; GetSql therefore
                // reads the constraint from the item's tag.
                ctlForeignConstraint.AddFull(
                                foreignconstraint.Name,
                                i,
                                foreignconstraint,
                                false);
                }
            }

        /// <summary>
        /// Unchecks every constraint before resetting the list.
        /// </summary>
        public override void Clear()
            {
            ctlForeignConstraint.UnCheckAll();
            ctlForeignConstraint.Reset();
            }

        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            return new ExtDesk_SearchUnit_BadReference(context,sqltable);
            }

        /// <summary>
        /// A row is selected when it fails any checked constraint; with nothing checked res stays
        /// empty before GetSql_Common.
        /// </summary>
        public override string GetSql()
            {
            ExtDesk_ListBoxItem
                item;

            ExtCore_SqlForeignConstraint
                foreignconstraint;

            String res = "";

            for(int i = 0;i < ctlForeignConstraint.Items.Count;i++)
                {
                item = ctlForeignConstraint.GetItem(i);

                if(item.Checked)
                    {
                    foreignconstraint = (ExtCore_SqlForeignConstraint)item.Tag;

                    res = ExtCore_SqlTable.StringFromOr(context, res, 
                        foreignconstraint.GetSQL_BadReference(sqltable));
                    }
                }

            res = GetSql_Common(res);
            return res;
            }

        public override void Prepare()
            {
            ExtDesk_Layout
                layout;

            layout = Prepare_Prolog("Bad Foreign References", ExtDesk_Icon.insert_doc24);

            layout.OpenColumn(200);
                {
                ctlForeignConstraint = layout.CreateCheckedListPanel(400, 100);
                ctlForeignConstraint.Sorted = true;
                ctlForeignConstraint.Caption="Foreign Constraints";

                Build();
                }

            layout.CloseColumn();

            Prepare_Epilog();

            ctlForeignConstraint.AnchorAllSides();

            }

        public override void Prepare_After()
            {
            ctlForeignConstraint.PrepareAfter();
            }
        }
    }
