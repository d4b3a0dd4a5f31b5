/*
 * Fills a checked list with the cached categories other than the root, sorted by full path, and
 * checks those whose id matches an initially selected item. The form answers the
 * GET_SELECTED_ENTITIES action with the checked categories. The options choose between multi
 * select and single select, and the item check handler enforces single select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Category picker opened through the business panel key: the cached categories in a checked
    /// list, the initially selected ones checked; OK hands the checked ones back.
    /// </summary>
    [Module(ModuleNameStore.BUSINESS_PANEL)]
    public partial class FrmCategoryPicker : BaseForm
    {
        private readonly bool _multiSelect = true;

        public FrmCategoryPicker()
            : this(null)
        {
        }

        public FrmCategoryPicker(LoadOptionsArgs options)
        {
            InitializeComponent();

            // Without options or a category part, nothing starts checked and multi select stays
            // on, as the field's default.
            LoadOptionsArgs.MultiSelectOptions category = options?.Category;
            IList<IEntityItem> selected = category?.InitiallySelected ?? new List<IEntityItem>();
            if (category != null)
            {
                _multiSelect = category.MultiSelect;
            }

            // The root ("All categories") holds every category and is not offered
            foreach (CategoryItem item in CategoryDB.LoadAll().Where(c => c.ParentId != Guid.Empty).OrderBy(c => c.FullPathWithoutAllCategories))
            {
                // Matching is by id, so the given items need not be the cached objects, and null
                // entries are skipped.
                mLstCategories.Items.Add(item, selected.Any(s => s != null && s.Id == item.Id));
            }

            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(ProcessActionStore.GET_SELECTED_ENTITIES, GetSelectedEntities);
        }

        private System.EventArgs GetSelectedEntities(string action, object sender, System.EventArgs e)
        {
            // The reply lists the checked categories in list order, as IEntityItem; the handler's
            // arguments are not used.
            return new ParameterEventArgs<IList<IEntityItem>>(mLstCategories.CheckedItems.Cast<IEntityItem>().ToList());
        }

        private void HandleItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Single select: checking one category unchecks the others
            if (!_multiSelect && e.NewValue == CheckState.Checked)
            {
                // The indices are copied first because unchecking changes CheckedIndices.
                // ItemCheck fires before the new state applies, so e.Index is not listed yet. Each
                // unchecking raises ItemCheck again with Unchecked, which the condition skips.
                foreach (int index in mLstCategories.CheckedIndices.Cast<int>().ToList())
                {
                    if (index != e.Index)
                    {
                        mLstCategories.SetItemChecked(index, false);
                    }
                }
            }
        }
    }
}
