/*
 * Event data for the business panel. LoadOptionsArgs pairs each of five panels with a show flag
 * and selection options, all fixed at construction. MultiSelectOptions says whether a panel allows
 * several picks and which items start selected. SelectItemsArgs carries the items picked for one
 * entity type.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs
{
    /// <summary>
    /// What the business panel shows (category, company, contact, process, department) and how
    /// each one is picked; options are null for panels that are not shown.
    /// </summary>
    public class LoadOptionsArgs : System.EventArgs
    {
        /// <summary>
        /// The parameters are positional and share one type within each group, so swapping two
        /// flags or two options still compiles. Keep the order: category, company, contact,
        /// process, department.
        /// </summary>
        public LoadOptionsArgs(bool showCategory, bool showCompany, bool showContact, bool showProcess, bool showDepartment,
            MultiSelectOptions category, MultiSelectOptions company, MultiSelectOptions contact, MultiSelectOptions process, MultiSelectOptions department)
        {
            ShowCategory = showCategory;
            ShowCompany = showCompany;
            ShowContact = showContact;
            ShowProcess = showProcess;
            ShowDepartment = showDepartment;
            Category = category;
            Company = company;
            Contact = contact;
            Process = process;
            Department = department;
        }

        public bool ShowCategory { get; }
        public bool ShowCompany { get; }
        public bool ShowContact { get; }
        public bool ShowProcess { get; }
        public bool ShowDepartment { get; }
        public MultiSelectOptions Category { get; }
        public MultiSelectOptions Company { get; }
        public MultiSelectOptions Contact { get; }
        public MultiSelectOptions Process { get; }
        public MultiSelectOptions Department { get; }

        public class MultiSelectOptions
        {
            /// <summary>
            /// The constructor does not check the initial list against MultiSelect, so a
            /// single-select panel can be given several starting items. The list is stored by
            /// reference.
            /// </summary>
            public MultiSelectOptions(bool multiSelect, IList<IEntityItem> initiallySelected)
            {
                MultiSelect = multiSelect;
                InitiallySelected = initiallySelected;
            }

            public bool MultiSelect { get; }

            public IList<IEntityItem> InitiallySelected { get; }
        }
    }

    public class SelectItemsArgs : System.EventArgs
    {
        /// <summary>
        /// Items is the caller's array, not a copy. EntityType is not checked against the items'
        /// own types.
        /// </summary>
        public SelectItemsArgs(EntityType entityType, IEntityItem[] items)
        {
            EntityType = entityType;
            Items = items;
        }

        public EntityType EntityType { get; }

        public IEntityItem[] Items { get; }
    }
}
