/*
 * Lists the cached companies in a checked list, sorted by name. LoadEntities fills the list, then
 * CheckItems sets each row's check from the given items, and CheckedItems reads the checked
 * companies back.
 */
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Checked list of the companies in the cache
    /// </summary>
    public partial class ctrlCompanyCheckedList : UserControl
    {
        public ctrlCompanyCheckedList()
        {
            InitializeComponent();
        }

        public IEntityItem[] CheckedItems
        {
            get { return m_lstCompanies.CheckedItems.Cast<IEntityItem>().ToArray(); }
        }

        public void LoadEntities()
        {
            m_lstCompanies.Items.Clear();
            foreach (CompanyItem company in CompanyDB.LoadAll().OrderBy(c => c.CompanyName))
            {
                m_lstCompanies.Items.Add(company);
            }
        }

        public void CheckItems(IEntityItem[] items)
        {
            // The given items may hold nulls for companies the cache no longer knows
            for (int i = 0; i < m_lstCompanies.Items.Count; i++)
            {
                IEntityItem company = (IEntityItem)m_lstCompanies.Items[i];
                // A row is checked only when some non-null item has its id, so rows not in items
                // end up unchecked; items itself must not be null.
                m_lstCompanies.SetItemChecked(i, items.Any(item => item != null && item.Id == company.Id));
            }
        }
    }
}
